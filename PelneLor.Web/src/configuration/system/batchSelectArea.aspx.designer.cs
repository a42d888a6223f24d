namespace PelneLor.Web.configuration.system {

    public partial class batchSelectArea {

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
