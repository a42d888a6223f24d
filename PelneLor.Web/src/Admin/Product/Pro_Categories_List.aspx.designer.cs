namespace PelneLor.Web.Admin.Product
{
    public partial class Pro_Categories_List
    {
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
