namespace PelneLor.Web.Admin.Shop
{
    public partial class ShopTypeManager
    {
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
        protected global::PelneLor.Web.Admin.Control.PageNavigator PageNavigator1;
    }
}
