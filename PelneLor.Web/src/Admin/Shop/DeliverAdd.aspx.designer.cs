namespace PelneLor.Web.Admin.Shop
{
    public partial class DeliverAdd
    {
        protected global::System.Web.UI.WebControls.TextBox DeliverName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.TextBox PromName0;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected global::System.Web.UI.WebControls.TextBox PromName1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected global::System.Web.UI.WebControls.TextBox PromName2;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.TextBox PromName3;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
        protected global::System.Web.UI.WebControls.TextBox weight1;
        protected global::System.Web.UI.WebControls.TextBox weight2;
        protected global::System.Web.UI.WebControls.TextBox price1;
        protected global::System.Web.UI.WebControls.TextBox weight3;
        protected global::System.Web.UI.WebControls.TextBox weight4;
        protected global::System.Web.UI.WebControls.TextBox price3;
        protected global::System.Web.UI.WebControls.TextBox weight5;
        protected global::System.Web.UI.WebControls.TextBox weight6;
        protected global::System.Web.UI.WebControls.TextBox price5;
        protected global::System.Web.UI.WebControls.TextBox weight7;
        protected global::System.Web.UI.WebControls.TextBox weight8;
        protected global::System.Web.UI.WebControls.TextBox price7;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox1;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox2;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox3;
        protected global::System.Web.UI.WebControls.TextBox TextBox9;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
