namespace PelneLor.Web.Admin.tools
{
    public partial class checkcode
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
