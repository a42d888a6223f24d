namespace PelneLor.Web.Admin.Templates
{
    public partial class Mo_Add
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox ProgrammeName;
        protected global::System.Web.UI.WebControls.TextBox ProgrammeDes;
        protected global::System.Web.UI.WebControls.Button addBtn;
    }
}
