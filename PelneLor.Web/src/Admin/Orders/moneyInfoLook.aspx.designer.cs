namespace PelneLor.Web.Admin.Orders
{
    public partial class moneyInfoLook
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
