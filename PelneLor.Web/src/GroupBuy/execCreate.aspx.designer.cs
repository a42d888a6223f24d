namespace PelneLor.Web.GroupBuy
{
    public partial class execCreate
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
