namespace PelneLor.Web.Admin.WebsiteInstall
{
    public partial class DiagramEstablish
    {
        protected global::System.Web.UI.WebControls.TextBox txtWidth;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected global::System.Web.UI.WebControls.TextBox txtHeight;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.RadioButtonList brTypes;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
        protected global::System.Web.UI.WebControls.TextBox tbChar;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow tuinfo;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl showImg;
        protected global::System.Web.UI.WebControls.TextBox txtWriting;
        protected global::System.Web.UI.WebControls.DropDownList txtPosition;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.HtmlControls.HtmlImage waterimg;
    }
}
