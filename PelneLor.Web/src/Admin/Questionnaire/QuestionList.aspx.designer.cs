namespace PelneLor.Web.Admin.Questionnaire
{
    public partial class QuestionList
    {
        protected global::System.Web.UI.WebControls.Repeater Questionlists;
        protected global::PelneLor.Web.Admin.Control.PageNavigator PageNavigator1;
    }
}
