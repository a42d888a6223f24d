namespace PelneLor.Web.Admin.Questionnaire
{
    public partial class Questionnairelist
    {
        protected global::System.Web.UI.WebControls.GridView dg1;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
