namespace PelneLor.Web
{
    public partial class BrandList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
