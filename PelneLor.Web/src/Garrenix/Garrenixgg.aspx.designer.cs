namespace PelneLor.Web.Garrenix
{
    public partial class Garrenixgg
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
