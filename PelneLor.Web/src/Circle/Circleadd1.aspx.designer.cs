namespace PelneLor.Web.Circle {

    public partial class Circleadd1 {

        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.TextBox TextBox1;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;

        protected global::System.Web.UI.WebControls.TextBox TextBox4;

        protected global::System.Web.UI.WebControls.DropDownList DropDownList3;

        protected global::System.Web.UI.WebControls.DropDownList DropDownList4;

        protected global::System.Web.UI.WebControls.DropDownList DropDownList5;

        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;

        protected global::System.Web.UI.WebControls.RadioButtonList kfdj;

        protected global::System.Web.UI.WebControls.RadioButtonList jrfs;

        protected global::System.Web.UI.WebControls.TextBox TextBox5;

        protected global::System.Web.UI.WebControls.TextBox TextBox3;

        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
