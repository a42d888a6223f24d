namespace PelneLor.Web.Admin.WebsiteInstall
{
    public partial class Website
    {
        protected global::System.Web.UI.WebControls.TextBox txtmc;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtbt;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.TextBox txtdh;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected global::System.Web.UI.WebControls.TextBox txtcz;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtyz;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator5;
        protected global::System.Web.UI.WebControls.TextBox tbhttp;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorhttp;
        protected global::System.Web.UI.WebControls.TextBox txtdz;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected global::System.Web.UI.WebControls.TextBox txtldz;
        protected global::System.Web.UI.WebControls.TextBox txtbdz;
        protected global::System.Web.UI.WebControls.TextBox txtgjc;
        protected global::System.Web.UI.WebControls.TextBox txtmms;
        protected global::System.Web.UI.WebControls.RadioButtonList rbWhetherSite;
        protected global::System.Web.UI.WebControls.TextBox txtgwms;
        protected global::System.Web.UI.WebControls.RadioButtonList rbWhetherBBS;
        protected global::System.Web.UI.WebControls.TextBox txtglms;
        protected global::System.Web.UI.WebControls.TextBox txtpqxx;
        protected global::System.Web.UI.WebControls.TextBox txtyhxy;
        protected global::System.Web.UI.WebControls.RadioButtonList rbSiteModel;
        protected global::System.Web.UI.WebControls.RadioButtonList rbWhetherShop;
        protected global::System.Web.UI.WebControls.RadioButtonList rbWhetherSites;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::FredCK.FCKeditorV2.FCKeditor txt_Content;
    }
}
