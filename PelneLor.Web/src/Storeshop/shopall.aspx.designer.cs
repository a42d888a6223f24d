namespace PelneLor.Web.Storeshop
{
    public partial class shopall
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
