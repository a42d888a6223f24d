namespace PelneLor.Web.Admin.Area
{
    public partial class Default
    {
        protected global::PelneLor.Common.PageSet ps;
        protected global::System.Web.UI.WebControls.Repeater rptArea;
    }
}
