namespace PelneLor.Web.Membercenter.Dynamic
{
    public partial class DateDetail
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
