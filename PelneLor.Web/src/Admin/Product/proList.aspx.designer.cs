namespace PelneLor.Web.Admin.Product
{
    public partial class proList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
