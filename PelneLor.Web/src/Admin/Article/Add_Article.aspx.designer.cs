namespace PelneLor.Web.Admin.Article
{
    public partial class Add_Article
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList channelId_droplist;
        protected global::System.Web.UI.WebControls.DropDownList classId_droplist;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden classId_droplistVal;
        protected global::System.Web.UI.WebControls.TextBox tbArea;
        protected global::System.Web.UI.WebControls.HiddenField ClassID;
        protected global::System.Web.UI.WebControls.TextBox title_text;
        protected global::System.Web.UI.WebControls.TextBox subtitle_text;
        protected global::System.Web.UI.WebControls.TextBox author_text;
        protected global::System.Web.UI.WebControls.TextBox inputerl_text;
        protected global::System.Web.UI.WebControls.TextBox artFrom_text;
        protected global::System.Web.UI.WebControls.TextBox artUrl_text;
        protected global::System.Web.UI.WebControls.TextBox artDes_text;
        protected global::FredCK.FCKeditorV2.FCKeditor FCKeditor1;
        protected global::System.Web.UI.WebControls.TextBox artKeyword_text;
        protected global::System.Web.UI.WebControls.TextBox hits_text;
        protected global::System.Web.UI.WebControls.TextBox createDate_text;
        protected global::System.Web.UI.WebControls.TextBox modiDate_text;
        protected global::System.Web.UI.WebControls.CheckBox isPic_text;
        protected global::System.Web.UI.WebControls.TextBox picPath;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
        protected global::System.Web.UI.WebControls.CheckBox isTop_cbox;
        protected global::System.Web.UI.WebControls.CheckBox isTj_cbox;
        protected global::System.Web.UI.WebControls.CheckBox stateNow_lable;
        protected global::System.Web.UI.WebControls.Button addArtBtn;
    }
}
