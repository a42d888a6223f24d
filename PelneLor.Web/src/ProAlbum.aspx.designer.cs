namespace PelneLor.Web
{
    public partial class ProAlbum
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
