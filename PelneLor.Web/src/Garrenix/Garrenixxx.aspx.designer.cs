namespace PelneLor.Web.Garrenix
{
    public partial class Garrenixxx
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
