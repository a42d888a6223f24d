namespace PelneLor.Web.Admin.Consumer
{
    public partial class UserList
    {
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
