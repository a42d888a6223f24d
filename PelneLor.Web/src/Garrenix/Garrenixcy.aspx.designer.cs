namespace PelneLor.Web.Garrenix
{
    public partial class Garrenixcy
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
