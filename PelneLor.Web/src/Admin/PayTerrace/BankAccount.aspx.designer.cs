namespace PelneLor.Web.Admin.PayTerrace
{
    public partial class BankAccount
    {
        protected global::System.Web.UI.WebControls.TextBox txtzhmc;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtkhx;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.TextBox txtzh;
        protected global::System.Web.UI.WebControls.TextBox txtkh;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
        protected global::System.Web.UI.WebControls.RadioButtonList szsz;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtjzsm;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
