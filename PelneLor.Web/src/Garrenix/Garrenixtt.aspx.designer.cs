namespace PelneLor.Web.Garrenix
{
    public partial class Garrenixtt
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
