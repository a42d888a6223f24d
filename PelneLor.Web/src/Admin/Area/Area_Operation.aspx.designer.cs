namespace PelneLor.Web.Admin.Area
{
    public partial class Operation
    {
        protected global::System.Web.UI.WebControls.TextBox txtCName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.RadioButtonList rbtUse;
        protected global::System.Web.UI.WebControls.TextBox txtECName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
