namespace PelneLor.Web.Garrenix
{
    public partial class Garrenixxx1
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
