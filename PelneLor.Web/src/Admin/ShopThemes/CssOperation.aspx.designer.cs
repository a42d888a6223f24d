namespace PelneLor.Web.Admin.ShopThemes
{
    public partial class CssOperation
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlThemes;
        protected global::System.Web.UI.WebControls.TextBox txtSCName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtSCPath;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.TextBox txtSCContent;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.RadioButtonList rbtSCState;
        protected global::System.Web.UI.WebControls.TextBox txtPIc;
        protected global::System.Web.UI.WebControls.FileUpload fudPic;
        protected global::System.Web.UI.WebControls.Button btnUpPic;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
