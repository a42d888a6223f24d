namespace PelneLor.Web.Admin.Article
{
    public partial class Channel_Class_Manage
    {
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
    }
}
