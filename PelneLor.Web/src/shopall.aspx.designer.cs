namespace PelneLor.Web
{
    public partial class shopall
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
