namespace PelneLor.Web.Admin.Shop
{
    public partial class invoInfo
    {
        protected global::System.Web.UI.WebControls.Repeater Repeater2;
    }
}
