namespace PelneLor.Web.Admin.Orders
{
    public partial class leaveInfo
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Repeater Repeater2;
    }
}
