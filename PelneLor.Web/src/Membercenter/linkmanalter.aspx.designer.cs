namespace PelneLor.Web.Membercenter
{
    public partial class linkmanalter
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
