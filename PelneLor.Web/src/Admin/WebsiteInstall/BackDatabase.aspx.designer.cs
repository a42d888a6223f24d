namespace PelneLor.Web.Admin.WebsiteInstall
{
    public partial class BackDatabase
    {
        protected global::System.Web.UI.WebControls.ImageButton ImageButton3;
    }
}
