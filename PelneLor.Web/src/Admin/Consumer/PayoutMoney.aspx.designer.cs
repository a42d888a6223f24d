namespace PelneLor.Web.Admin.Consumer
{
    public partial class PayoutMoney
    {
        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.TextBox tbPayMoney;

        protected global::System.Web.UI.WebControls.TextBox tbRemark;

        protected global::System.Web.UI.WebControls.TextBox tbBosomNote;
    }
}
