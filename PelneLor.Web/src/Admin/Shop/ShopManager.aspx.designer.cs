namespace PelneLor.Web.Admin.Shop
{
    public partial class ShopManager
    {
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
        protected global::PelneLor.Web.Admin.Control.PageNavigator PageNavigator1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.CheckBoxList CheckBoxList1;
        protected global::System.Web.UI.WebControls.Button Button5;
    }
}
