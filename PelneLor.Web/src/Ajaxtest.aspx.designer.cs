namespace PelneLor.Web
{
    public partial class ajaxtest
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
