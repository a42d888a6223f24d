namespace PelneLor.Web.Admin.Accessories
{
    public partial class PayPlatformManage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
