namespace PelneLor.Web
{
    public partial class PropertyDemand
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
