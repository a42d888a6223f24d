namespace PelneLor.Web.Admin.Accessories
{
    public partial class HailFellowLink
    {
        protected global::System.Web.UI.WebControls.TextBox tbSiteName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected global::System.Web.UI.WebControls.TextBox tbSiteUrl;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected global::System.Web.UI.WebControls.TextBox tbSiteLogo;
        protected global::System.Web.UI.WebControls.TextBox tbLevel;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected global::System.Web.UI.WebControls.TextBox tbSiteSynopsis;
        protected global::System.Web.UI.WebControls.RadioButtonList rbLinkType;
        protected global::System.Web.UI.WebControls.RadioButtonList rbState;
        protected global::System.Web.UI.WebControls.TextBox tbOnclick;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
