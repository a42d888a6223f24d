namespace PelneLor.Web.TeamBuy
{
    public partial class CreateGroup
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    }
}
