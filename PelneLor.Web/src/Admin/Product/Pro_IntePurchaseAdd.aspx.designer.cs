namespace PelneLor.Web.Admin.Product
{
    public partial class Pro_IntePurchaseAdd
    {
        protected global::PelneLor.Web.Admin.Control.SelectProduct SelectProduct1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::CustomControls.DatePicker dpStart;
        protected global::CustomControls.DatePicker dpEnd;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox txtbzj;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.TextBox txtxgsl;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.TextBox txtzsjf;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.TextBox txtsl;
        protected global::System.Web.UI.WebControls.TextBox txtjg;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txthdms;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
