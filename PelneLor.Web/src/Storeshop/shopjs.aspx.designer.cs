namespace PelneLor.Web.Storeshop
{
    public partial class shopjs
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
