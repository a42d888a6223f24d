namespace PelneLor.Web
{
    public partial class Collection
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
