namespace PelneLor.Web.Garrenix
{
    public partial class Garrenix2
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
