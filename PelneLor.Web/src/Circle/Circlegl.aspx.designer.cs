namespace PelneLor.Web.Circle {

    public partial class Circlegl {

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
