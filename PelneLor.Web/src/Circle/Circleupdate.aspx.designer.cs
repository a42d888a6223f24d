namespace PelneLor.Web.Circle
{

    public partial class Circleupdate
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
