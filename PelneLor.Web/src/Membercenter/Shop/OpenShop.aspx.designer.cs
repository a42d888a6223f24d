namespace PelneLor.Web.Membercenter.Shop
{
    public partial class OpenShop
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Literal ltlState;

        protected global::CustomControls.DatePicker dpStart;

        protected global::System.Web.UI.WebControls.RadioButtonList rblShopType;

        protected global::System.Web.UI.WebControls.Literal ltlShopTypeContent;

        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
