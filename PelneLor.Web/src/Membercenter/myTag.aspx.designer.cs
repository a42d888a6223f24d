namespace PelneLor.Web.Membercenter
{
    public partial class myTag
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
