namespace PelneLor.Web.Admin.Product
{
    public partial class ProductImport
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputFile File1;

        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
