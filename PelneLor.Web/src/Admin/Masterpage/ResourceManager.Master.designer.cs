namespace PelneLor.Web.Admin.Masterpage
{
    public partial class Page
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceTitle;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolderSearch;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolderMain;
    }
}
