namespace PelneLor.Web.configuration.system {

    public partial class iframe {

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl select_iframe;
    }
}
