namespace PelneLor.Web.Admin.Product
{
    public partial class Pro_IntePurchaseList
    {
        protected global::System.Web.UI.WebControls.GridView dg1;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Label lblTitle;
    }
}
