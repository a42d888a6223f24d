namespace PelneLor.Web.Garrenix
{
    public partial class Garrenixtp
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
