namespace PelneLor.Web.Admin.Shop
{

    public partial class TWODomainName
    {
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
        protected global::PelneLor.Web.Admin.Control.PageNavigator PageNavigator1;
    }
}
