namespace PelneLor.Web.Membercenter.Dynamic
{
    public partial class ProductList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Repeater Productlists;

        protected global::PelneLor.Web.Admin.Control.PageNavigator PageNavigator1;
    }
}
