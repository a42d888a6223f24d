/*
 * Edits the single site-settings record with ID 1 through SystemManage. On the first load,
 * GetId(1) returns a DataTable whose first row fills each text box, radio list, check box list and
 * date picker. Clicking Button1 reads every control back, converts choices to int and amounts to
 * decimal, passes all of them to Amend(1, ...) in one call, and then shows a confirmation. The
 * column names and the order of Amend's parameters tie each control to its stored field. Adding a
 * setting therefore means changing the load, the read-back and the Amend call together.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;

namespace PelneLor.Web.Admin.Control
{
    public class System_Manage : System.Web.UI.UserControl
    {
        protected TextBox tbSiteName;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox tbSiteURL;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox tbKey;
        protected TextBox tbDescription;
        protected TextBox tbCopyright;
        protected TextBox tbICP;
        protected TextBox tbEmail;
        protected RegularExpressionValidator RegularExpressionValidator5;
        protected TextBox tbAddress;
        protected TextBox tbTel;
        protected TextBox tbFax;
        protected TextBox tbPhone;
        protected TextBox tbOperationPhone;
        protected TextBox tbCode;
        protected RadioButtonList rbSiteOnOff;
        protected TextBox tbOnOffExplain;
        protected RadioButtonList cbBssOnOff;
        protected TextBox tbBbsExplain;
        protected TextBox tbStatisticalCode;
        protected RadioButtonList rbVisitorMode;
        protected RadioButtonList rbregion;
        protected RadioButtonList rbAuditing;
        protected RadioButtonList rbWhetherSendEmail;
        protected RadioButtonList rbRetakePass;
        protected RadioButtonList rbPresenterDummyValuta;
        protected TextBox tbDummyCount;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected CustomControls.DatePicker dpDummyStart;
        protected CustomControls.DatePicker dpDummyEnd;
        protected RadioButtonList rbWhetherSorce;
        protected TextBox tbSorceCount;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected CustomControls.DatePicker dpSroceStart;
        protected CustomControls.DatePicker dpSroceEnd;
        protected RadioButtonList rbWhetherWatermark;
        protected TextBox tbWatermarkWord;
        protected RadioButtonList rbWatermarkposition;
        protected RadioButtonList rbWatermarkpic;
        protected RadioButtonList rbPicWatermarkPosition;
        protected TextBox tbDiaphaneity;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected TextBox tbMarkPrice;
        protected RegularExpressionValidator RegularExpressionValidator4;
        protected TextBox tbConsumeValutaName;
        protected TextBox tbNumberPrefix;
        protected CheckBoxList cbObserverPurview;
        protected RadioButtonList rbWhetherUnlockawoke;
        protected TextBox tbCacheTime;
        protected RegularExpressionValidator RegularExpressionValidator6;
        protected RadioButtonList rbWhetherBuy;
        protected RadioButtonList rbSendInfoOrderfrom;
        protected RadioButtonList rbSendDrawee;
        protected RadioButtonList rbSendConsigner;
        protected Button Button1;
        protected Label Label1;
        /// <summary>
        /// Shared by Page_Load and Button1_Click. A new instance is created for each request.
        /// </summary>
        SystemManage data = new SystemManage();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Loading only on the first request keeps edited values from being replaced before
            // Button1_Click reads them on the postback.
            if (!this.IsPostBack)
            {
                // Row 0 is read without a count check, so record 1 must exist.
                DataTable dt = data.GetId(1);
                tbSiteName.Text = dt.Rows[0]["Sys_WebName"].ToString();
                tbSiteURL.Text = dt.Rows[0]["Sys_Url"].ToString();
                tbKey.Text = dt.Rows[0]["Sys_KeyWord"].ToString();
                tbDescription.Text = dt.Rows[0]["Sys_Describe"].ToString();
                tbICP.Text = dt.Rows[0]["Sys_Records"].ToString();
                tbEmail.Text = dt.Rows[0]["Sys_Email"].ToString();
                tbAddress.Text = dt.Rows[0]["Sys_Address"].ToString();
                tbTel.Text = dt.Rows[0]["Sys_Telephone"].ToString();
                tbFax.Text = dt.Rows[0]["Sys_Fax"].ToString();
                tbPhone.Text = dt.Rows[0]["Sys_Mobile"].ToString();
                tbOperationPhone.Text = dt.Rows[0]["Sys_MobileForSend"].ToString();
                tbCopyright.Text = dt.Rows[0]["Sys_Copy"].ToString();
                // The stored value must be one of the list's item values. When the list has items,
                // assigning a value that is not among them to SelectedValue raises
                // ArgumentOutOfRangeException.
                rbSiteOnOff.SelectedValue = dt.Rows[0]["Sys_IsColse"].ToString();
                tbOnOffExplain.Text = dt.Rows[0]["Sys_ColseExplain"].ToString();
                cbBssOnOff.SelectedValue = dt.Rows[0]["Sys_IsBBSColse"].ToString();
                tbBbsExplain.Text = dt.Rows[0]["Sys_BBSColseExplain"].ToString();
                rbregion.SelectedValue = dt.Rows[0]["Sys_IsAllowReg"].ToString();
                // For a list control, Text gets and sets the selected value, so this behaves like
                // SelectedValue.
                rbPresenterDummyValuta.Text = dt.Rows[0]["Sys_DummyMoney"].ToString();
                tbDummyCount.Text = dt.Rows[0]["Sys_DummyMoneyNum"].ToString();
                // Convert.ToDateTime raises InvalidCastException for a DBNull column, so both
                // dummy-money dates must be stored.
                dpDummyStart.Date = Convert.ToDateTime(dt.Rows[0]["Sys_DummyMoneyDateStart"]);
                dpDummyEnd.Date = Convert.ToDateTime(dt.Rows[0]["Sys_DummyMoneyDateEnd"]);
                rbWhetherSorce.SelectedValue = dt.Rows[0]["Sys_IsRegGiveIntegral"].ToString();
                tbSorceCount.Text = dt.Rows[0]["Sys_RegGiveIntegralNum"].ToString();
                dpSroceStart.Date = Convert.ToDateTime(dt.Rows[0]["Sys_SorceDateStart"]);
                dpSroceEnd.Date = Convert.ToDateTime(dt.Rows[0]["Sys_SorceDateEnd"]);
                rbVisitorMode.SelectedValue = dt.Rows[0]["Sys_SiteMode"].ToString();
                rbWhetherWatermark.SelectedValue = dt.Rows[0]["Sys_IsAllowWaterMark"].ToString();
                tbWatermarkWord.Text = dt.Rows[0]["Sys_WaterMarkChatacter"].ToString();
                rbWatermarkposition.Text = dt.Rows[0]["Sys_WaterMarkPosition"].ToString();
                rbWatermarkpic.SelectedValue = dt.Rows[0]["Sys_IsAllowImageMark"].ToString();
                rbPicWatermarkPosition.SelectedValue = dt.Rows[0]["Sys_ImageMarkPosition"].ToString();
                tbDiaphaneity.Text = dt.Rows[0]["Sys_ImageDiaphaneity"].ToString();
                tbMarkPrice.Text = dt.Rows[0]["Sys_MarPriPropment"].ToString();
                tbConsumeValutaName.Text = dt.Rows[0]["Sys_ConSumeIntegralName"].ToString();
                tbNumberPrefix.Text = dt.Rows[0]["Sys_ProductPrefix"].ToString();
                // On a CheckBoxList, setting SelectedValue checks only the matching item, so a
                // single stored value is shown as one checked box.
                cbObserverPurview.SelectedValue = dt.Rows[0]["Sys_CommentProduct"].ToString();
                rbWhetherUnlockawoke.SelectedValue = dt.Rows[0]["Sys_OrderRemind"].ToString();
                tbCacheTime.Text = dt.Rows[0]["Sys_CacheDelay"].ToString();
                tbStatisticalCode.Text = dt.Rows[0]["Sys_StatCode"].ToString();
                rbWhetherBuy.SelectedValue = dt.Rows[0]["Sys_IsAllowVisitorBuy"].ToString();
                rbSendInfoOrderfrom.SelectedValue = dt.Rows[0]["Sys_Ordered"].ToString();
                rbSendDrawee.SelectedValue = dt.Rows[0]["Sys_Payed"].ToString();
                rbSendConsigner.SelectedValue = dt.Rows[0]["Sys_Consignment"].ToString();
                rbWhetherSendEmail.SelectedValue = dt.Rows[0]["Sys_WhetherSendEmail"].ToString();
                rbAuditing.SelectedValue = dt.Rows[0]["Sys_WhetherRegAuditing"].ToString();
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string siteName = tbSiteName.Text;
            string siteURL = tbSiteURL.Text;
            string key = tbKey.Text;
            string description = tbDescription.Text;
            string icp = tbICP.Text;
            string email = tbEmail.Text;
            string address = tbAddress.Text;
            string tel = tbTel.Text;
            string fax = tbFax.Text;
            string phone = tbPhone.Text;
            string operationPhone = tbOperationPhone.Text;
            string copyright = tbCopyright.Text;
            // An empty SelectedValue, meaning no item is chosen, makes Convert.ToInt32 raise
            // FormatException. Every radio list here therefore needs a selection, which the first
            // load normally supplies.
            int siteOnOff = Convert.ToInt32(rbSiteOnOff.SelectedValue);
            string OnOffExplain = tbOnOffExplain.Text;
            int bbsOnOff = Convert.ToInt32(cbBssOnOff.SelectedValue);
            string bbsExplain = tbBbsExplain.Text;
            int region = Convert.ToInt32(rbregion.SelectedValue);
            int presenterDummyValuta = Convert.ToInt32(rbPresenterDummyValuta.Text);
            // An empty box becomes 0. Otherwise decimal.Parse uses the current culture, so "12.5"
            // gives 12.5m where "." is the decimal separator.
            decimal dummyCount = tbDummyCount.Text != string.Empty ? decimal.Parse(tbDummyCount.Text) : 0;
            DateTime dpDummyDateStart = dpDummyStart.Date;
            // The date pickers' values are passed on as they are, with no check that the start
            // date is before the end date.
            DateTime dpDummyDateEnd = dpDummyEnd.Date;
            int whetherSorce = Convert.ToInt32(rbWhetherSorce.SelectedValue);
            decimal sorceCount = tbSorceCount.Text != string.Empty ? decimal.Parse(tbSorceCount.Text) : 0;
            DateTime sroceStart = dpSroceStart.Date;
            DateTime sroceEnd = dpSroceEnd.Date;
            int visitorMode = Convert.ToInt32(rbVisitorMode.SelectedValue);
            int whetherWatermark = Convert.ToInt32(rbWhetherWatermark.SelectedValue);
            string watermarkWord = tbWatermarkWord.Text;
            // Text is the selected value of this radio list, so having no selection gives 0
            // instead of a parse error.
            int watermarkposition = rbWatermarkposition.Text != string.Empty ? Convert.ToInt32(rbWatermarkposition.Text) : 0;
            int watermarkpic = Convert.ToInt32(rbWatermarkpic.SelectedValue);
            int picWatermarkPosition = Convert.ToInt32(rbPicWatermarkPosition.SelectedValue);
            // Same pattern for whole numbers: "" gives 0, "80" gives 80, and non-numeric text
            // raises FormatException.
            int Diaphaneity = tbDiaphaneity.Text != string.Empty ? Convert.ToInt32(tbDiaphaneity.Text) : 0;
            decimal markPrice = tbMarkPrice.Text != string.Empty ? decimal.Parse(tbMarkPrice.Text) : 0;
            string consumeValutaName = tbConsumeValutaName.Text;
            string numberPrefix = tbNumberPrefix.Text;
            // On a CheckBoxList, SelectedValue returns the first checked item only. If several
            // boxes are checked, only the first one's value is saved.
            int observerPurview = Convert.ToInt32(cbObserverPurview.SelectedValue);
            int whetherUnlockawoke = Convert.ToInt32(rbWhetherUnlockawoke.SelectedValue);
            // An empty cache-time box is saved as 0.
            int cacheTime = tbCacheTime.Text != string.Empty ? Convert.ToInt32(tbCacheTime.Text) : 0;
            string statisticalCode = tbStatisticalCode.Text;
            int whetherBuy = Convert.ToInt32(rbWhetherBuy.SelectedValue);
            int sendInfoOrderfrom = Convert.ToInt32(rbSendInfoOrderfrom.SelectedValue);
            int sendDrawee = Convert.ToInt32(rbSendDrawee.SelectedValue);
            int sendConsigner = Convert.ToInt32(rbSendConsigner.SelectedValue);
            int whetherSendEmail = Convert.ToInt32(rbWhetherSendEmail.SelectedValue);
            int auditing = Convert.ToInt32(rbAuditing.SelectedValue);

            // The arguments are positional and must follow Amend's signature. For example,
            // watermarkWord is read early but passed near the end, after sendConsigner.
            data.Amend(1, siteName, siteURL, key, description, icp, email, address, tel, fax, phone, operationPhone, copyright, siteOnOff, OnOffExplain, bbsOnOff, bbsExplain, region, presenterDummyValuta, dummyCount, dpDummyDateStart, dpDummyDateEnd, whetherSorce, sorceCount, sroceStart, sroceEnd, visitorMode, whetherWatermark, watermarkposition, watermarkpic, picWatermarkPosition, Diaphaneity, markPrice, consumeValutaName, numberPrefix, observerPurview, whetherUnlockawoke, cacheTime, statisticalCode, whetherBuy, sendInfoOrderfrom, sendDrawee, sendConsigner, watermarkWord, whetherSendEmail, auditing);
            // Set only after Amend returns. An exception from any conversion or from the save
            // skips this message.
            Label1.Text = "保存成功。";
        }
    }
}
