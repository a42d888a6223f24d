namespace PelneLor.Web.Admin.Accessories
{
    public partial class LeaveManann
    {
        protected global::System.Web.UI.WebControls.Repeater LeaveManannR;
        protected global::PelneLor.Web.Admin.Control.PageNavigator PageNavigator1;
    }
}
