namespace PelneLor.Web.Membercenter
{
    public partial class PassModify
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
