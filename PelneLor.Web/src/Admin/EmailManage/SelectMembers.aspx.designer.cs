namespace PelneLor.Web.Admin.EmailManage
{
    public partial class SelectMembers
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::PelneLor.Web.Admin.Control.SelectMembers SelectMembers1;

        protected global::PelneLor.Web.Admin.Control.SelectMembers SelectMembers2;
    }
}
