namespace PelneLor.Web.Admin.Succeed
{
    public partial class Succeed
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label Label2;
    }
}
