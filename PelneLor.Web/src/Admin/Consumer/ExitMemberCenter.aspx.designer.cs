namespace PelneLor.Web.Admin.Consumer
{
    public partial class ExitMemberCenter
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
