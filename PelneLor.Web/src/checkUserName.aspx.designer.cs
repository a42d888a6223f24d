namespace PelneLor.Web
{
    public partial class checkUserName
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
