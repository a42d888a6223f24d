namespace PelneLor.Web.Storeshop
{
    public partial class shopindex
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
