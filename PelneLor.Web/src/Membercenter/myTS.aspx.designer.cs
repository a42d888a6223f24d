namespace PelneLor.Web.Membercenter
{
    public partial class myTS
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
