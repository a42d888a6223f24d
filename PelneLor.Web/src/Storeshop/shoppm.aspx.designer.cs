namespace PelneLor.Web.Storeshop
{
    public partial class shoppm
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
