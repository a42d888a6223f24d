namespace PelneLor.Web.Admin.Accessories
{
    public partial class BankManage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
