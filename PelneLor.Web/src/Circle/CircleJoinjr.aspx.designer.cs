namespace PelneLor.Web.Circle
{
    public partial class CircleJoinjr
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
