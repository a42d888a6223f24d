namespace PelneLor.Web.Membercenter
{
    public partial class SendGroupNews
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtsjr;
        protected global::System.Web.UI.WebControls.TextBox txtxxzt;
        protected global::System.Web.UI.WebControls.TextBox txtxxrl;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
