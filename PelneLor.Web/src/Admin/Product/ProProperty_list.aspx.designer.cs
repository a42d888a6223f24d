namespace PelneLor.Web.Admin.Product
{
    public partial class ProProperty_List
    {
        protected global::System.Web.UI.WebControls.GridView GridView1;

        protected global::System.Web.UI.WebControls.Label lblTitle;
    }
}
