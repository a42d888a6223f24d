namespace PelneLor.Web.Admin.PayTerrace
{
    public partial class TerraceManageADD
    {
        protected global::System.Web.UI.WebControls.TextBox tbAccount;
        protected global::System.Web.UI.WebControls.TextBox txtptmc;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.DropDownList ddPayment;
        protected global::System.Web.UI.WebControls.TextBox txtshid;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.TextBox txtmy;
        protected global::System.Web.UI.WebControls.TextBox txtssfl;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected global::System.Web.UI.WebControls.RadioButtonList szsz;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
