namespace PelneLor.Web.Admin.Consumer
{
    public partial class RoleManage
    {
        protected global::System.Web.UI.WebControls.GridView dg1;
    }
}
