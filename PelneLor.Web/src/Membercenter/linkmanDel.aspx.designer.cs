namespace PelneLor.Web.Membercenter
{
    public partial class linkmanDel
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
