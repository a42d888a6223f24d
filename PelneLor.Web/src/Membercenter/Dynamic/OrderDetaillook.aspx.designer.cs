namespace PelneLor.Web.Membercenter.Dynamic
{
    public partial class OrderDetaillook
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
