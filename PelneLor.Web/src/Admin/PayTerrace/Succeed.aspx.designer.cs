namespace PelneLor.Web.Admin.PayTerrace
{
    public partial class Succeed
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label Label2;
    }
}
