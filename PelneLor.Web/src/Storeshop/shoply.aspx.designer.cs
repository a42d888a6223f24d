namespace PelneLor.Web.Storeshop
{
    public partial class shoply
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
