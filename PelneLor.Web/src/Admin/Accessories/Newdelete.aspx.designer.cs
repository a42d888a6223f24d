namespace PelneLor.Web.Admin.Accessories
{
    public partial class Newdelete
    {
        protected global::System.Web.UI.WebControls.TextBox txtfjr;

        protected global::System.Web.UI.WebControls.Button Button1;

        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;

        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
