namespace PelneLor.Web.Admin.Consumer
{
    public partial class Egood
    {
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton2;
    }
}
