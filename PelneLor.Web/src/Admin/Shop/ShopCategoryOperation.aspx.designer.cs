namespace PelneLor.Web.Admin.Shop
{
    public partial class ShopCategoryOperation
    {
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.RadioButtonList rblIsUse;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
