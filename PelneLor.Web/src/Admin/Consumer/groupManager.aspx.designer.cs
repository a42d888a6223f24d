namespace PelneLor.Web.Admin.Consumer
{
    public partial class groupManager
    {
        protected global::System.Web.UI.WebControls.Repeater Repeater1;

        protected global::PelneLor.Web.Admin.Control.PageNavigator PageNavigator1;
    }
}
