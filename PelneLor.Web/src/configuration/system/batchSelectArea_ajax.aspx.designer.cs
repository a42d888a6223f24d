namespace PelneLor.Web.configuration.system
{
    public partial class batchSelectArea_ajax
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl newsList;
    }
}
