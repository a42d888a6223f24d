namespace PelneLor.Web.Garrenix
{
    public partial class Garrenixpx
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
