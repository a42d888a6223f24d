namespace PelneLor.Web.Admin.Templates
{

    public partial class Mo_TemplateContent_Manage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Repeater Templates_List;
    }
}
