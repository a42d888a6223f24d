namespace PelneLor.Web.Admin.Consumer
{
    public partial class Exchangevalidity
    {
        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.Label Label4;

        protected global::CustomControls.DatePicker dpDate;

        protected global::System.Web.UI.WebControls.Label Label5;

        protected global::System.Web.UI.WebControls.Label Label6;

        protected global::System.Web.UI.WebControls.Label lbDate;

        protected global::System.Web.UI.WebControls.TextBox TextBox1;
    }
}
