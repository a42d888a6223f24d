namespace PelneLor.Web.Storeshop
{
    public partial class shoplist
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
