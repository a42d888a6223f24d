namespace PelneLor.Web
{
    public partial class tagPro
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
