namespace PelneLor.Web.Admin.Orders
{
    public partial class orderList
    {
        protected global::System.Web.UI.WebControls.Repeater OrderList;
        protected global::PelneLor.Web.Admin.Control.PageNavigator PageNavigator1;
    }
}
