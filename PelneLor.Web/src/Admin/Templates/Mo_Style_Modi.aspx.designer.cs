namespace PelneLor.Web.Admin.Templates
{
    public partial class Mo_Style_Modi
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label msg;
        protected global::System.Web.UI.WebControls.TextBox cssName;
        protected global::System.Web.UI.WebControls.TextBox cssFileName;
        protected global::System.Web.UI.WebControls.DropDownList TP_List;
        protected global::System.Web.UI.WebControls.Label msgkind;
        protected global::System.Web.UI.WebControls.TextBox cssContent;
        protected global::System.Web.UI.WebControls.CheckBox isDefault;
        protected global::System.Web.UI.WebControls.Button modiBtn;
        protected global::System.Web.UI.WebControls.Label msgbtn;
    }
}
