namespace PelneLor.Web.Admin.Article
{
    public partial class Article_Manage
    {
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
        protected global::PelneLor.Web.Admin.Control.PageNavigator PageNavigator1;
    }
}
