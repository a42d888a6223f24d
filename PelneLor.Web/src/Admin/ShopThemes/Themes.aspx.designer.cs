namespace PelneLor.Web.Admin.ShopThemes
{
    public partial class Themes
    {
        protected global::System.Web.UI.WebControls.Repeater rptThemes;
    }
}
