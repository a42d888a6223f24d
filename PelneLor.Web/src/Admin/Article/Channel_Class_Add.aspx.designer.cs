namespace PelneLor.Web.Admin.Article
{
    public partial class Channel_Class_Add
    {
        protected global::System.Web.UI.WebControls.TextBox ChannelID_Text;
        protected global::System.Web.UI.WebControls.DropDownList ParentID_List;
        protected global::System.Web.UI.WebControls.TextBox ClassName_Text;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox ClassDes_Text;
        protected global::System.Web.UI.WebControls.Button ClassAddBtn;
    }
}
