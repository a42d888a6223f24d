namespace PelneLor.Web.Garrenix
{
    public partial class Garrenixxx4
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
