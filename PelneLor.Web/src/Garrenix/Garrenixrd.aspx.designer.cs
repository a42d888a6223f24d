namespace PelneLor.Web.Garrenix
{
    public partial class Garrenixrd
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
