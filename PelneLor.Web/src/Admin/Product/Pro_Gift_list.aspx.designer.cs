namespace PelneLor.Web.Admin.Product
{
    public partial class Pro_Gift_list
    {
        protected global::System.Web.UI.WebControls.DataGrid dg1;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
