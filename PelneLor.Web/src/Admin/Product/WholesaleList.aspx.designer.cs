namespace PelneLor.Web.Admin.Product
{
    public partial class WholesaleList
    {
        protected global::System.Web.UI.WebControls.GridView Wholesale_GV;
    }
}
