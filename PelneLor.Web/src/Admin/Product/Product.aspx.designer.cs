namespace PelneLor.Web.Admin.Product
{
    public partial class Product
    {
        protected global::System.Web.UI.WebControls.TextBox tbAddress;
        protected global::System.Web.UI.WebControls.HiddenField ClassID;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl showClassTF;
        protected global::System.Web.UI.WebControls.TextBox txtPro_Name;
        protected global::System.Web.UI.WebControls.DropDownList ddlProU_ID;
        protected global::System.Web.UI.WebControls.TextBox txtPro_MOdel;
        protected global::System.Web.UI.WebControls.TextBox txtPro_NO;
        protected global::System.Web.UI.WebControls.TextBox txtPro_KeyWord;
        protected global::System.Web.UI.WebControls.TextBox txtPro_MarketPrice;
        protected global::System.Web.UI.WebControls.DropDownList ddlSaleType;
        protected global::System.Web.UI.WebControls.TextBox txtPro_ShopPrice;
        protected global::System.Web.UI.WebControls.TextBox txtPro_IntegralPrice;
        protected global::System.Web.UI.WebControls.TextBox txtPro_VirtualCurrencies;
        protected global::System.Web.UI.WebControls.TextBox txtPro_Integral;
        protected global::System.Web.UI.WebControls.CheckBoxList cblPro_State;
        protected global::System.Web.UI.WebControls.TextBox txtPro_Weight;
        protected global::System.Web.UI.WebControls.DropDownList ddlPro_WeightUnit;
        protected global::System.Web.UI.WebControls.TextBox txtPro_Stock;
        protected global::System.Web.UI.WebControls.TextBox txtPro_Alarm;
        protected global::System.Web.UI.WebControls.TextBox txtPro_AuditCount;
        protected global::System.Web.UI.WebControls.DropDownList ddlPro_Audit;
        protected global::System.Web.UI.WebControls.CheckBoxList cblPro_Designation;
        protected global::System.Web.UI.WebControls.TextBox txtPro_onClicks;
        protected global::System.Web.UI.WebControls.RadioButtonList rblPro_IsAllowComment;
        protected global::System.Web.UI.WebControls.TextBox txtPro_CostPrice;
        protected global::System.Web.UI.WebControls.RadioButtonList rblPro_IsAuto;
        protected global::CustomControls.DatePicker txtPro_AutoUp;
        protected global::CustomControls.DatePicker txtPro_AutoDown;
        protected global::System.Web.UI.WebControls.FileUpload fuPro_MarkPic;
        protected global::System.Web.UI.WebControls.CheckBox cbBreviary;
        protected global::System.Web.UI.WebControls.FileUpload fuPro_SmallImages;
        protected global::System.Web.UI.WebControls.TextBox txtPro_Description;
        protected global::FredCK.FCKeditorV2.FCKeditor txtPro_Content;
        protected global::System.Web.UI.HtmlControls.HtmlImage waterimg;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile File1;
        protected global::System.Web.UI.WebControls.TextBox txtPro_MetaTitle;
        protected global::System.Web.UI.WebControls.TextBox txtPro_MetaKeywords;
        protected global::System.Web.UI.WebControls.TextBox txtPro_MetaDescription;
        protected global::System.Web.UI.WebControls.Label Shop1;
        protected global::System.Web.UI.WebControls.Label StairLabel;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden productID;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lbbig;
        protected global::System.Web.UI.WebControls.Label lbSmall;
        protected global::System.Web.UI.HtmlControls.HtmlImage Smallimg;
    }
}
