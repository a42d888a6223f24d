namespace PelneLor.Web.Admin.Article
{
    public partial class Channel_Class_Change
    {
        protected global::System.Web.UI.WebControls.ListBox ClassList;
        protected global::System.Web.UI.WebControls.ImageButton changeBtn;
        protected global::System.Web.UI.WebControls.ImageButton changeResetBtn;
    }
}
