namespace PelneLor.Web.Membercenter.Dynamic
{
    public partial class OrderDetail
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
