namespace PelneLor.Web.Membercenter
{
    public partial class showMemberInfo
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;

        protected System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
