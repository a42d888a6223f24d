namespace PelneLor.Web.Membercenter
{
    public partial class LinkmanAdd
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label Label1;
    }
}
