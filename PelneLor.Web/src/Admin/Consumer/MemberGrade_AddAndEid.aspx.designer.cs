namespace PelneLor.Web.Admin.Consumer
{
    public partial class MemberGrade_AddAndEid
    {
        protected global::System.Web.UI.WebControls.TextBox tbGradeName;

        protected global::System.Web.UI.WebControls.TextBox tbSale;

        protected global::System.Web.UI.WebControls.TextBox tbIntegrallowerLimit;

        protected global::System.Web.UI.WebControls.TextBox tbIntegralUpperLimit;

        protected global::System.Web.UI.WebControls.TextBox tbPriority;

        protected global::System.Web.UI.WebControls.CheckBox cbMemberGroup;

        protected global::System.Web.UI.WebControls.CheckBox cbProContPrice;

        protected global::System.Web.UI.WebControls.CheckBox cbArticle;

        protected global::System.Web.UI.WebControls.CheckBox cbProduct;

        protected global::System.Web.UI.WebControls.CheckBox cbArticleAuditing;

        protected global::System.Web.UI.WebControls.CheckBox cbProductAuditing;

        protected global::System.Web.UI.WebControls.TextBox tbMaxMoney;

        protected global::System.Web.UI.WebControls.TextBox tbRemoveMoney;

        protected global::System.Web.UI.WebControls.RadioButtonList rbTheWther;

        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;

        protected global::System.Web.UI.WebControls.Label Label1;
    }
}
