namespace PelneLor.Web.Shop
{
    public partial class dplxgl
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
