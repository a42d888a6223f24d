namespace PelneLor.Web.Circle
{
    public partial class Circleinvitation
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
