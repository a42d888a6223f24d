namespace PelneLor.Web.Membercenter.Dynamic
{
    public partial class InvoInfo
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Repeater Repeater2;
    }
}
