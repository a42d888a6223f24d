namespace PelneLor.Web.Membercenter
{
    public partial class OrderFrom
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
