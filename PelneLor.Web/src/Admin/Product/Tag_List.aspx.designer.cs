namespace PelneLor.Web.Admin.Product
{
    public partial class Tag_List
    {
        protected global::System.Web.UI.WebControls.Repeater Questionlists;
        protected global::System.Web.UI.WebControls.Button btnOpreate;
        protected global::PelneLor.Web.Admin.Control.PageNavigator PageNavigator1;
        protected global::System.Web.UI.WebControls.Label lblTitle;
    }
}
