namespace PelneLor.Web.Admin.ShopThemes
{
    public partial class TemplatesOperation
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlThemes;
        protected global::System.Web.UI.WebControls.HiddenField txtSTPageID;
        protected global::System.Web.UI.WebControls.HiddenField txtTID;
        protected global::System.Web.UI.WebControls.TextBox txtSTName;
        protected global::System.Web.UI.WebControls.TextBox txtSTContent;
        protected global::System.Web.UI.WebControls.RadioButtonList rbtSTState;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
