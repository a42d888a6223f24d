namespace PelneLor.Web.Admin.Accessories
{
    public partial class HailFellowLinkList
    {
        protected global::System.Web.UI.WebControls.TextBox TextBox3;

        protected global::System.Web.UI.WebControls.TextBox TextBox4;

        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;

        protected global::System.Web.UI.WebControls.Button Button2;

        protected global::System.Web.UI.WebControls.GridView dgTBHailFellowLink;
    }
}
