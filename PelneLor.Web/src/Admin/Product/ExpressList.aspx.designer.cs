namespace PelneLor.Web.Admin.Product
{
    public partial class ExpressList
    {
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
