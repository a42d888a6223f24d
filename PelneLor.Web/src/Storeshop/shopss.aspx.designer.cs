namespace PelneLor.Web.Storeshop
{
    public partial class shopss
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
