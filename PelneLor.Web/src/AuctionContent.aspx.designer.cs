namespace PelneLor.Web
{
    public partial class AuctionContent
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
