namespace PelneLor.Web.Admin.Questionnaire
{
    public partial class Question
    {
        protected global::System.Web.UI.WebControls.Label lbtilte;
        protected global::System.Web.UI.WebControls.TextBox tbContent;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox tbAddress;
        protected global::System.Web.UI.WebControls.HiddenField ClassID;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl showClassTF;
        protected global::System.Web.UI.WebControls.RadioButtonList rbPutout;
        protected global::System.Web.UI.WebControls.RadioButton rbSingleText;
        protected global::System.Web.UI.WebControls.RadioButton rbMunitText;
        protected global::System.Web.UI.WebControls.RadioButton rbSingleOption;
        protected global::System.Web.UI.WebControls.RadioButton rbMumintOption;
        protected global::System.Web.UI.WebControls.RadioButton rbSelect;
        protected global::System.Web.UI.WebControls.RadioButton rbPutoutOption;
        protected global::System.Web.UI.WebControls.TextBox tbOption;
        protected global::System.Web.UI.WebControls.Button submitButton;
    }
}
