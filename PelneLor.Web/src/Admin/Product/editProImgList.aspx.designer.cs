namespace PelneLor.Web.Admin.Product
{
    public partial class editProImgList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
