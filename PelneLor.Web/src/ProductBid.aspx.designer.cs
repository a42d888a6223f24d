namespace PelneLor.Web
{
    public partial class ProductBid
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
