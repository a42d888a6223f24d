namespace PelneLor.Web.configuration.system
{
    public partial class Image
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
