namespace PelneLor.Web.Admin.Questionnaire
{
    public partial class Questiongl
    {
        protected global::System.Web.UI.WebControls.Label lbtilte;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.Button submitButton;
    }
}
