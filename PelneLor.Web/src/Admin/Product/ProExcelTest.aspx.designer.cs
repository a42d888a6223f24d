namespace PelneLor.Web.Admin.Product
{
    public partial class ProExcelTest
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
