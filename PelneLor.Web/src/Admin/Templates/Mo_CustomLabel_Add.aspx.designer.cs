namespace PelneLor.Web.Admin.Templates
{
    public partial class Mo_CustomLabel_Add
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl msgDiv;
        protected global::System.Web.UI.WebControls.Label msg;
        protected global::System.Web.UI.WebControls.TextBox CusLabelName;
        protected global::System.Web.UI.WebControls.DropDownList CusLabelKind;
        protected global::System.Web.UI.WebControls.DropDownList TP_List;
        protected global::System.Web.UI.WebControls.Label msgkind;
        protected global::System.Web.UI.WebControls.TextBox CusLabelDes;
        protected global::System.Web.UI.WebControls.TextBox CusLabelContent;
        protected global::System.Web.UI.WebControls.Label msgbtn;
        protected global::System.Web.UI.WebControls.Button addBtn;
    }
}
