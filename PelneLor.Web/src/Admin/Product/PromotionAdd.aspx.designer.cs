namespace PelneLor.Web.Admin.Product
{
    public partial class PromotionAdd
    {
        protected global::System.Web.UI.WebControls.TextBox PromName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::PelneLor.Web.Admin.Control.SelectProduct SelectProduct1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::CustomControls.DatePicker dpStart;
        protected global::CustomControls.DatePicker dpEnd;
        protected global::System.Web.UI.WebControls.CheckBoxList cbUser;
        protected global::System.Web.UI.WebControls.TextBox MemberLevel;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.TextBox TextBox3;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl someMethod;
        protected global::System.Web.UI.WebControls.TextBox TextBox9;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow activeList;
        protected global::System.Web.UI.WebControls.HiddenField hidGiftInfo;
        protected global::System.Web.UI.WebControls.ListBox gift_list;
        protected global::System.Web.UI.WebControls.ListBox gift_lb;
        protected global::System.Web.UI.WebControls.TextBox TextBox8;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
