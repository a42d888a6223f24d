/*
 * Admin page for adding a member. On the first load it checks the add permission, fills the
 * member-rank list and binds the three-level province, city and district cascade. On submit,
 * okBtn_Click rejects a user name that already exists and inserts a UserCommon row with an
 * MD5-hashed password. It then reads that row back by user name to get its UID and inserts the
 * linked MemberInfo row. The SelectedIndexChanged handlers rebind the lower region levels whenever
 * a higher level changes. CreateUpModel and CreateModel build MemberInfo objects from the same
 * form fields without saving them.
 */
using System;
using Shop.Web.UI;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.DBUtility;
using PowerTree;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;

namespace PelneLor.Web.Admin.Member
{
    public partial class MemberAdd2 : System.Web.UI.Page
    {
        /// <summary>
        /// Member-rank list, filled by InitMember; its selected value becomes uGroupId.
        /// </summary>
        protected DropDownList DropDownList1;
        protected TextBox uUserName;
        protected RequiredFieldValidator uUN_rfv;
        protected TextBox uUserPwd;
        protected RegularExpressionValidator uUP_rev;
        protected RequiredFieldValidator uUP_rfv;
        protected TextBox uFindQuestion;
        protected TextBox uFindAnswer;
        protected TextBox uUserEmail;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RegularExpressionValidator uUE_rev;
        protected CheckBox uUserState;
        protected FileUpload userImgFU;
        protected TextBox imgH;
        protected RangeValidator RangeValidator1;
        protected TextBox uIdiograph;
        protected TextBox imgW;
        protected RangeValidator RangeValidator2;
        protected TextBox cTrueName;
        protected TextBox cPrefixal;
        protected TextBox cAddrInfo;
        protected TextBox cOfficePhone;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected TextBox cHomePhone;
        protected RegularExpressionValidator RegularExpressionValidator4;
        protected TextBox cMobilePhone;
        protected RegularExpressionValidator RegularExpressionValidator5;
        protected TextBox cFaxNumber;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected TextBox cPHSNumber;
        protected RegularExpressionValidator RegularExpressionValidator6;
        protected TextBox tbPost;
        protected RegularExpressionValidator RegularExpressionValidator11;
        protected TextBox cPersonIndex;
        protected RegularExpressionValidator uhp_rev;
        protected TextBox cQQNumber;
        protected RegularExpressionValidator RegularExpressionValidator7;
        protected TextBox cMSNNumber;
        protected RegularExpressionValidator RegularExpressionValidator8;
        protected TextBox cICQNumber;
        protected RegularExpressionValidator RegularExpressionValidator9;
        protected TextBox cUCNumber;
        protected RegularExpressionValidator RegularExpressionValidator10;
        protected DropDownList pPapersType;
        /// <summary>
        /// Holds the ID-document number stored as pPapersNumber.
        /// </summary>
        protected TextBox TextBox8;
        protected RegularExpressionValidator RegularExpressionValidator1;
        /// <summary>
        /// DropDownList2, 3 and 4 form the province, city and district cascade; their values are
        /// Provinces row IDs.
        /// </summary>
        protected DropDownList DropDownList2;
        protected DropDownList DropDownList3;
        protected DropDownList DropDownList4;
        /// <summary>
        /// Its Date value is stored as pBirthday.
        /// </summary>
        protected CustomControls.DatePicker pBirthday;
        protected TextBox pNation;
        protected RadioButtonList pSex;
        protected TextBox pAH;
        protected DropDownList pEB;
        protected RadioButtonList pMarriage;
        protected TextBox pNos;
        protected TextBox pLaH;
        protected TextBox pCaH;
        protected TextBox pEaL;
        protected TextBox pPaH;
        protected TextBox pAaH;
        protected TextBox pFamilyInfo;
        protected TextBox dIncName;
        /// <summary>
        /// The selected item's text is stored as pMonthlyIncome.
        /// </summary>
        protected DropDownList gongzi;
        protected TextBox dIncAddr;
        protected TextBox dDepartment;
        protected TextBox dPosition;
        protected Button okBtn;
        protected ValidationSummary ValidationSummary2;

        /// <summary>
        /// Shared instance used to render every error and success page on this form.
        /// </summary>
        BasePage bp = new BasePage();

        #region 页面载入

        protected void Page_Load(object sender, EventArgs e)
        {
            #region 是否有添加权限
            // A failed PowerPass check for code "008001002" with the 查看 type shows an error page
            // that links back to the admin index.
            if (PowerTree.PowerPass.isPass("008001002", PowerPanel.PowerType.查看) == false)
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有添加会员的权限！", "../index.aspx");
            }
            #endregion
            // The lists are bound only on the first request, so a postback does not rebind them
            // over the user's selections.
            if (!Page.IsPostBack)
            {
                InitMember();
                PelneLor.BLL.Provinces PC = new PelneLor.BLL.Provinces();
                // Rows whose Fid is 0 are the top level of the region tree.
                DropDownList2.DataSource = PC.GetListByColumn("Fid", 0);
                DropDownList2.DataTextField = "Province_city";
                DropDownList2.DataValueField = "ID";
                DropDownList2.DataBind();
                // After DataBind the first province is selected, so its ID is the Fid used to load
                // the city level.
                DropDownList3.DataSource = PC.GetListByColumn("Fid", DropDownList2.SelectedValue.ToString());
                DropDownList3.DataTextField = "Province_city";
                DropDownList3.DataValueField = "ID";
                DropDownList3.DataBind();
                // A province with no cities leaves SelectedValue empty, and the district list is
                // then left unbound.
                if (DropDownList3.SelectedValue.ToString() != "")
                {
                    DropDownList4.DataSource = PC.GetListByColumn("Fid", DropDownList3.SelectedValue.ToString());
                    DropDownList4.DataTextField = "Province_city";
                    DropDownList4.DataValueField = "ID";
                    DropDownList4.DataBind();
                }
            }
        }
        #endregion

        #region 数据绑定
        /// <summary>
        /// 数据绑定
        /// </summary>
        private void InitMember()
        {
            // Loads every member rank; an empty result leaves DropDownList1 without items.
            PelneLor.BLL.MemberRand bll = new PelneLor.BLL.MemberRand();
            System.Collections.Generic.List<PelneLor.Model.MemberRand> memRandList = bll.GetAll();
            int count = memRandList.Count;
            if (count > 0)
            {
                DropDownList1.DataSource = memRandList;
                DropDownList1.DataBind();
            }
        }
        #endregion

        #region 会员添加
        /// <summary>
        /// 添加会员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void okBtn_Click(object sender, EventArgs e)
        {
            MemberInfo mi = new MemberInfo();
            UserCommon uc = new UserCommon();
            // The cleaned name is used both for the duplicate check and as the stored name, so the
            // lookup by name after insert finds the same row.
            string str = WebUtility.replaceStr(uUserName.Text.Trim());
            System.Collections.Generic.List<PelneLor.Model.UserCommon> List2 = uc.GetListByColumn("UserName", str);
            if (List2.Count > 0)
            {
                // Response.End ends the request right after the error page, so no insert is
                // attempted for a duplicate name.
                bp.PageError("错误的参数,用户以存在！", "javascript:history.back();");
                Response.End();
            }
            PelneLor.Model.MemberInfo insModel = new PelneLor.Model.MemberInfo();
            PelneLor.Model.UserCommon usercommon = new PelneLor.Model.UserCommon();
            usercommon.UserType = 0;
            usercommon.UserName = str;
            // HashPasswordForStoringInConfigFile with "MD5" stores the trimmed password as a hex
            // digest, never as plain text.
            usercommon.PassWord = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(uUserPwd.Text.Trim(), "MD5");
            usercommon.UEmail = uUserEmail.Text;
            usercommon.UQuestion = uFindQuestion.Text;
            usercommon.USolution = uFindAnswer.Text;
            usercommon.UCeateDate = DateTime.Now;
            usercommon.UState = 1;
            insModel.uGroupId = Convert.ToInt32(DropDownList1.SelectedValue);
            insModel.post = tbPost.Text;
            // The checkbox maps to 1 when ticked and 0 otherwise.
            insModel.fMemberState = uUserState.Checked ? 1 : 0;
            string iP = "";
            // Without an uploaded file, iP stays empty and an empty photo path is stored.
            if (userImgFU.HasFile)
            {
                string strPath = ConfigurationSettings.AppSettings["memberImgFile"].ToString();
                string strPre = ConfigurationSettings.AppSettings["imgFilePre"].ToString();

                iP = UploadFile.UploadPicFile(userImgFU, strPath, strPre);
                // UploadPicFile reports failure as a string starting with "error"; the text after
                // "error:" is shown and the method returns before anything is written.
                if (iP.ToString().StartsWith("error"))
                {
                    alert.Show(this, iP.Replace("error:", ""));
                    return;
                }
            }
           
            insModel.uPhotoAddr = iP;
            // An empty box gives 0; otherwise the trimmed text must parse as an integer.
            insModel.uPhotoH = imgH.Text != "" ? Convert.ToInt32(imgH.Text.Trim()) : 0;
            insModel.uPhotoW = imgW.Text != "" ? Convert.ToInt32(imgW.Text.Trim()) : 0;
            insModel.fRegisterTime = DateTime.Now;
            insModel.cAddrInfo = WebUtility.replaceStr(cAddrInfo.Text);
            insModel.pPapersNumber = TextBox8.Text.Trim();
            insModel.cFaxNumber = cFaxNumber.Text.Trim();
            insModel.cHomePhone = cHomePhone.Text.Trim();
            insModel.cICQNumber = cICQNumber.Text.Trim();
            insModel.cMobilePhone = cMobilePhone.Text.Trim();
            insModel.cMSNNumber = cMSNNumber.Text.Trim();
            insModel.cOfficePhone = cOfficePhone.Text.Trim();
            insModel.cPersonIndex = cPersonIndex.Text.Trim();
            insModel.cPHSNumber = cPHSNumber.Text.Trim();
            insModel.cPrefixal = WebUtility.replaceStr(cPrefixal.Text.Trim());
            insModel.cQQNumber = cQQNumber.Text.Trim();
            insModel.cTrueName = WebUtility.replaceStr(cTrueName.Text.Trim());
            insModel.cUCNumber = cUCNumber.Text;
            // Full-width commas become ASCII commas and trailing commas are dropped, e.g. "a，b，"
            // becomes "a,b".
            insModel.pAaH = pAaH.Text.Replace("，", ",").TrimEnd(',');
            insModel.pAH = WebUtility.replaceStr(pAH.Text.Trim());
            insModel.pBirthday = pBirthday.Date;
            insModel.pCaH = WebUtility.replaceStr(pCaH.Text.Replace("，", ",").TrimEnd(','));
            insModel.pEaL = WebUtility.replaceStr(pEaL.Text.Replace("，", ",").TrimEnd(','));
            // Stores the display text of the chosen item rather than its value.
            insModel.pEB = pEB.SelectedItem.Text;
            // pFamilyInfo is built from an empty string, so nothing typed in the pFamilyInfo box
            // is saved.
            insModel.pFamilyInfo = WebUtility.StringToHtml(WebUtility.replaceStr(""));
            insModel.pLaH = WebUtility.replaceStr(pLaH.Text.Replace("，", ",").TrimEnd(','));
            insModel.pMarriage = GetRadionListValue(pMarriage);
            insModel.pMonthlyIncome = gongzi.SelectedItem.Text;
            insModel.pNation = WebUtility.replaceStr(pNation.Text);
            insModel.pNos = WebUtility.replaceStr(pNos.Text);
            insModel.pPaH = WebUtility.replaceStr(pPaH.Text.Replace("，", ",").TrimEnd(','));
            // GetDropdownListValue returns the selected item's trimmed text.
            insModel.pPapersType = GetDropdownListValue(pPapersType);
            insModel.pSex = GetRadionListValue(pSex);
            insModel.uPrivacySettings = 0;
            // Company fields are stored empty whatever the dIncName, dIncAddr, dDepartment and
            // dPosition boxes contain.
            insModel.dIncName = "";
            insModel.dIncAddr = "";
            insModel.dDepartment = "";
            insModel.dOperation = "";
            insModel.dPosition = "";
            insModel.uIdiograph = uIdiograph.Text;
            // A new member starts with zero balances, points and counters and no last sign-in
            // time.
            insModel.fCostFund = 0;
            insModel.fCostIntegral = 0;
            insModel.fCostStamps = 0;
            insModel.fDelNoteScalar = 0;
            insModel.fIntegral = 0;
            insModel.fLastSignIP = "";
            insModel.fLastSignTime = null;
            insModel.fLeaveDays = 0;
            insModel.fNote = "";
            insModel.fSignInTimes = 0;
            insModel.fSurplusCapital = 0;
            insModel.fUsableStamps = 0;
            // Region fields hold the Provinces IDs chosen in the cascade, not their names.
            insModel.City = DropDownList3.SelectedValue.ToString();
            insModel.Province = DropDownList2.SelectedValue.ToString();
            insModel.Borough = DropDownList4.SelectedValue.ToString();
            // A positive result from Create counts as success; the new UID is not taken from it
            // but read back by user name.
            if (uc.Create(usercommon) > 0)
            {
                System.Collections.Generic.List<PelneLor.Model.UserCommon> list = uc.GetListByColumn("UserName", str);
                // list[0] is the only match because the duplicate check above keeps user names
                // unique.
                insModel.Uid = list[0].UID;
                // MemberInfo is linked to the UserCommon row through Uid, so it can only be
                // inserted after that row exists.
                if (mi.Create(insModel) > 0)
                {
                    // The success page links to adding another member, editing this member by its
                    // UID, and the member list.
                    bp.PageRight("会员添加成功。" + "<li><a href=\"MemberAdd2.aspx?UserType=0\" class=\"list_link\"><font color=\"red\">继续添加</font></b></a>&nbsp;┊&nbsp;"
                        + "<a href=\"../Consumer/MemberModify.aspx?ID=" + list[0].UID + "\" class=\"list_link\"><font color=\"red\">修改本条信息</font></b></a>&nbsp;┊&nbsp;"
                        + "<a href=\"../Consumer/MemberAllList.aspx?UserType=0\" class=\"list_link\"><font color=\"blue\">返回本栏目列表</font></a></li>", "../Consumer/MemberAllList.aspx?UserType=0");
                }
                else
                {
                    bp.PageError("错误的参数,添加失败！", "javascript:history.back();");
                }
            }
            else
            {
                bp.PageError("错误的参数,添加失败！", "javascript:history.back();");
            }
        }

        /// <summary>
        /// Builds a MemberInfo from the form without saving it; it does not set the region fields,
        /// Uid or the zeroed counters.
        /// </summary>
        private PelneLor.Model.MemberInfo CreateUpModel()
        {
            PelneLor.Model.MemberInfo insModel = new PelneLor.Model.MemberInfo();
            PelneLor.Model.UserCommon usercommon = new PelneLor.Model.UserCommon();
            usercommon.UserName = uUserName.Text.Trim();
            usercommon.PassWord = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(uUserPwd.Text.Trim(), "MD5");
            usercommon.UEmail = uUserEmail.Text;
            usercommon.UQuestion = uFindQuestion.Text;
            usercommon.USolution = uFindAnswer.Text;
            insModel.uGroupId = Convert.ToInt32(DropDownList1.SelectedValue);
            insModel.uPrivacySettings = uUserState.Checked ? 1 : 0;
            #region 主相片
            if (!userImgFU.HasFile)
                alert.Show(this, "请选择图片路径！");
            string strPath = ConfigurationSettings.AppSettings["memberImgFile"].ToString();
            string strPre = ConfigurationSettings.AppSettings["imgFilePre"].ToString();

            string iP = UploadFile.UploadPicFile(userImgFU, strPath, strPre);
            if (iP.ToString().StartsWith("error"))
            {
                alert.Show(this, iP.Replace("error:", ""));
            }
            insModel.uPhotoAddr = iP;
            #endregion
            insModel.uPhotoH = imgH.Text != "" ? Convert.ToInt32(imgH.Text.Trim()) : 0;
            insModel.uPhotoW = imgW.Text != "" ? Convert.ToInt32(imgW.Text.Trim()) : 0;
            insModel.fRegisterTime = DateTime.Now;
            insModel.cAddrInfo = WebUtility.replaceStr(cAddrInfo.Text);
            insModel.pPapersNumber = TextBox8.Text.Trim();
            insModel.cFaxNumber = cFaxNumber.Text.Trim();
            insModel.cHomePhone = cHomePhone.Text.Trim();
            insModel.cICQNumber = cICQNumber.Text.Trim();
            insModel.cMobilePhone = cMobilePhone.Text.Trim();
            insModel.cMSNNumber = cMSNNumber.Text.Trim();
            insModel.cOfficePhone = cOfficePhone.Text.Trim();
            insModel.cPersonIndex = cPersonIndex.Text.Trim();
            insModel.cPHSNumber = cPHSNumber.Text.Trim();
            insModel.cPrefixal = WebUtility.replaceStr(cPrefixal.Text.Trim());
            insModel.cQQNumber = cQQNumber.Text.Trim();
            insModel.cTrueName = WebUtility.replaceStr(cTrueName.Text.Trim());
            insModel.cUCNumber = cUCNumber.Text;
            insModel.pAaH = pAaH.Text.Replace("，", ",").TrimEnd(',');
            insModel.pAH = WebUtility.replaceStr(pAH.Text.Trim());
            insModel.pBirthday = pBirthday.Date;
            insModel.pCaH = WebUtility.replaceStr(pCaH.Text.Replace("，", ",").TrimEnd(','));
            insModel.pEaL = WebUtility.replaceStr(pEaL.Text.Replace("，", ",").TrimEnd(','));
            // ListControl.Text returns the selected value, whereas okBtn_Click stores the selected
            // item's text for pEB and gongzi.
            insModel.pEB = WebUtility.replaceStr(pEB.Text);
            insModel.pFamilyInfo = WebUtility.StringToHtml(WebUtility.replaceStr(""));
            insModel.pLaH = WebUtility.replaceStr(pLaH.Text.Replace("，", ",").TrimEnd(','));
            insModel.pMarriage = GetRadionListValue(pMarriage);
            insModel.pMonthlyIncome = WebUtility.replaceStr(gongzi.Text);
            insModel.pNation = WebUtility.replaceStr(pNation.Text);
            insModel.pNos = WebUtility.replaceStr(pNos.Text);
            insModel.pPaH = WebUtility.replaceStr(pPaH.Text.Replace("，", ",").TrimEnd(','));
            insModel.pPapersType = GetDropdownListValue(pPapersType);
            insModel.pSex = GetRadionListValue(pSex);
            insModel.uPrivacySettings = 0;
            insModel.dIncName = "";
            insModel.dIncAddr = "";
            insModel.dDepartment = "";
            insModel.dOperation = "";
            insModel.dPosition = "";
            return insModel;
        }


        /// <summary>
        /// Builds the same MemberInfo as okBtn_Click, including the zeroed counters, but without
        /// region fields or Uid, and returns it unsaved.
        /// </summary>
        private PelneLor.Model.MemberInfo CreateModel()
        {
            PelneLor.Model.MemberInfo insModel = new PelneLor.Model.MemberInfo();
            PelneLor.Model.UserCommon usercommon = new PelneLor.Model.UserCommon();
            usercommon.UserName = uUserName.Text.Trim();
            usercommon.PassWord = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(uUserPwd.Text.Trim(), "MD5");
            usercommon.UEmail = uUserEmail.Text;
            usercommon.UQuestion = uFindQuestion.Text;
            usercommon.USolution = uFindAnswer.Text;
            insModel.uGroupId = Convert.ToInt32(DropDownList1.SelectedValue);
            insModel.fMemberState = uUserState.Checked ? 1 : 0;
            #region 主相片
            string iP = "";
            if (!userImgFU.HasFile)
            {
                string strPath = ConfigurationSettings.AppSettings["memberImgFile"].ToString();
                string strPre = ConfigurationSettings.AppSettings["imgFilePre"].ToString();

                iP = UploadFile.UploadPicFile(userImgFU, strPath, strPre);
                if (iP.ToString().StartsWith("error"))
                {
                    alert.Show(this, iP.Replace("error:", ""));
                }
            }
           
            insModel.uPhotoAddr = iP;
            #endregion
            insModel.uPhotoH = imgH.Text != "" ? Convert.ToInt32(imgH.Text.Trim()) : 0;
            insModel.uPhotoW = imgW.Text != "" ? Convert.ToInt32(imgW.Text.Trim()) : 0;
            insModel.fRegisterTime = DateTime.Now;
            insModel.cAddrInfo = WebUtility.replaceStr(cAddrInfo.Text);
            insModel.pPapersNumber = TextBox8.Text.Trim();
            insModel.cFaxNumber = cFaxNumber.Text.Trim();
            insModel.cHomePhone = cHomePhone.Text.Trim();
            insModel.cICQNumber = cICQNumber.Text.Trim();
            insModel.cMobilePhone = cMobilePhone.Text.Trim();
            insModel.cMSNNumber = cMSNNumber.Text.Trim();
            insModel.cOfficePhone = cOfficePhone.Text.Trim();
            insModel.cPersonIndex = cPersonIndex.Text.Trim();
            insModel.cPHSNumber = cPHSNumber.Text.Trim();
            insModel.cPrefixal = WebUtility.replaceStr(cPrefixal.Text.Trim());
            insModel.cQQNumber = cQQNumber.Text.Trim();
            insModel.cTrueName = WebUtility.replaceStr(cTrueName.Text.Trim());
            insModel.cUCNumber = cUCNumber.Text;
            insModel.pAaH = pAaH.Text.Replace("，", ",").TrimEnd(',');
            insModel.pAH = WebUtility.replaceStr(pAH.Text.Trim());
            insModel.pBirthday = pBirthday.Date;
            insModel.pCaH = WebUtility.replaceStr(pCaH.Text.Replace("，", ",").TrimEnd(','));
            insModel.pEaL = WebUtility.replaceStr(pEaL.Text.Replace("，", ",").TrimEnd(','));
            insModel.pEB = pEB.SelectedItem.Text;
            insModel.pFamilyInfo = WebUtility.StringToHtml(WebUtility.replaceStr(""));
            insModel.pLaH = WebUtility.replaceStr(pLaH.Text.Replace("，", ",").TrimEnd(','));
            insModel.pMarriage = GetRadionListValue(pMarriage);
            insModel.pMonthlyIncome = gongzi.SelectedItem.Text;
            insModel.pNation = WebUtility.replaceStr(pNation.Text);
            insModel.pNos = WebUtility.replaceStr(pNos.Text);
            insModel.pPaH = WebUtility.replaceStr(pPaH.Text.Replace("，", ",").TrimEnd(','));
            insModel.pPapersType = GetDropdownListValue(pPapersType);
            insModel.pSex = GetRadionListValue(pSex);
            insModel.uPrivacySettings = 0;
            insModel.dIncName = "";
            insModel.dIncAddr = "";
            insModel.dDepartment = "";
            insModel.dOperation = "";
            insModel.dPosition = "";
            insModel.uIdiograph = uIdiograph.Text;
            insModel.fCostFund = 0;
            insModel.fCostIntegral = 0;
            insModel.fCostStamps = 0;
            insModel.fDelNoteScalar = 0;
            insModel.fIntegral = 0;
            insModel.fLastSignIP = "";
            insModel.fLastSignTime = null;
            insModel.fLeaveDays = 0;
            insModel.fNote = "";
            insModel.fSignInTimes = 0;
            insModel.fSurplusCapital = 0;
            insModel.fUsableStamps = 0;
            return insModel;
        }
        /// <summary>
        /// Returns the value of the first selected item as an int, e.g. a selected value of "2"
        /// gives 2; no selection or a non-numeric value gives 0.
        /// </summary>
        private int GetRadionListValue(RadioButtonList rbli)
        {
            int returnValue = 0;
            foreach (ListItem li in rbli.Items)
            {
                if (li.Selected == true)
                {
                    returnValue = WebUtility.isNumeric(li.Value) ? Convert.ToInt32(li.Value) : 0;
                    break;
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Returns the trimmed text of the first selected item, or an empty string when the list
        /// has no selected item.
        /// </summary>
        private string GetDropdownListValue(DropDownList ddl)
        {
            string returnValue = string.Empty;
            foreach (ListItem li in ddl.Items)
            {
                if (li.Selected == true)
                {
                    returnValue = li.Text.Trim();
                    break;
                }
            }
            return returnValue;
        }

        #endregion

        #region 页面事件
        /// <summary>
        /// 页面初始化
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            // The Load handler is attached before base.OnInit runs, so Page_Load is already hooked
            // up when the page raises Load.
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 侦听事件
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        #region 重新添加
        protected void Button1_Click(object sender, EventArgs e)
        {
            Response.Buffer = false;
            // Redirects to this same page with endResponse true, which ends the request and gives
            // a fresh, empty form.
            Response.Redirect("MemberAdd2.aspx", true);
        }
        #endregion

        #region 省份城市列表

        /// <summary>
        /// A province change reloads the cities, then loads the districts of the newly selected
        /// first city.
        /// </summary>
        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            string value = DropDownList2.SelectedValue.ToString();
            PelneLor.BLL.Provinces PC = new PelneLor.BLL.Provinces();
            DropDownList3.DataSource = PC.GetListByColumn("Fid", DropDownList2.SelectedValue.ToString());
            DropDownList3.DataTextField = "Province_city";
            DropDownList3.DataValueField = "ID";
            DropDownList3.DataBind();
            DropDownList4.DataSource = PC.GetListByColumn("Fid", DropDownList3.SelectedValue.ToString());
            DropDownList4.DataTextField = "Province_city";
            DropDownList4.DataValueField = "ID";
            DropDownList4.DataBind();
            // Adds a startup script calling the client function Pa(3); both handlers use the key
            // "myscript", so only one such script is emitted per response.
            ClientScript.RegisterStartupScript(ClientScript.GetType(), "myscript", " <script> Pa(3); </script> ");
        }

        /// <summary>
        /// A city change only reloads the district level; the province and city lists keep their
        /// state.
        /// </summary>
        protected void DropDownList3_SelectedIndexChanged(object sender, EventArgs e)
        {
            PelneLor.BLL.Provinces PC = new PelneLor.BLL.Provinces();
            DropDownList4.DataSource = PC.GetListByColumn("Fid", DropDownList3.SelectedValue.ToString());
            DropDownList4.DataTextField = "Province_city";
            DropDownList4.DataValueField = "ID";
            DropDownList4.DataBind();
            ClientScript.RegisterStartupScript(ClientScript.GetType(), "myscript", " <script> Pa(3); </script> ");
        }


        #endregion
    }
}
