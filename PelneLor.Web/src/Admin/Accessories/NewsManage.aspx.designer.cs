namespace PelneLor.Web.Admin.Accessories
{
    public partial class NewsManage
    {
        protected global::System.Web.UI.WebControls.DropDownList DropDownList2;
        protected global::System.Web.UI.WebControls.TextBox txttj;
        protected global::System.Web.UI.WebControls.Button Button3;
        protected global::System.Web.UI.WebControls.GridView dg1;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
