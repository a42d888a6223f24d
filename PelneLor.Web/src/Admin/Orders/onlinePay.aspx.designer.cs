namespace PelneLor.Web.Admin.Orders
{
    public partial class onlinePay
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
