namespace PelneLor.Web.Admin.Article.InforChannel
{
    public partial class ChannelTemplates
    {
        protected global::System.Web.UI.WebControls.Repeater rptChannelT;
        protected global::System.Web.UI.WebControls.HiddenField valuelist;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
