namespace PelneLor.Web.Admin.Product
{
    public partial class Pro_Brand_Add
    {
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.HiddenField ClassID;
        protected global::PelneLor.Web.Admin.Product.Control.ProductCategoriesList Prom;
        protected global::System.Web.UI.WebControls.CheckBoxList tbBrandProperty;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload;
        protected global::System.Web.UI.WebControls.TextBox tbDescription;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Label lbInfo;
    }
}
