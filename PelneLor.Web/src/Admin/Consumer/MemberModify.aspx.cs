/*
 * Loads one member's account and profile into an admin edit form and writes the edited values
 * back. The member ID comes from the "ID" query string. On first load, BindMemberInfo fills the
 * controls from the UserCommon and MemberInfo records keyed by that UID, and Page_Load fills three
 * cascading region lists (province, city, borough) from Provinces rows linked by Fid. On submit,
 * okBtn_Click builds a UserCommon object, updates the loaded MemberInfo from the controls, carries
 * over the fields that are not on the form, and saves both through Amend. The two
 * SelectedIndexChanged handlers rebind the lower region lists when a higher one changes.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Model;
using System.Web.UI.WebControls;
using PelneLor.Common;
using PelneLor.DBUtility;
using Shop.Web.UI;

namespace PelneLor.Web.Admin.Consumer
{
public partial class MemberModify : System.Web.UI.Page
{
    /// <summary>
    /// bp is used only to show the success message and redirect after a save.
    /// </summary>
    private BasePage bp = new BasePage();
    private PelneLor.BLL.MemberInfo mbBll = new PelneLor.BLL.MemberInfo();
    public int id = 0;//全局变量id
    protected void Page_Load(object sender, EventArgs e)
    {
        // Parsing here, outside the IsPostBack check, is what gives okBtn_Click a usable id on the
        // submit postback; a missing or non-numeric ID leaves id at 0.
        if (WebUtility.isNumeric(Request.QueryString["ID"]))
        {
            id = Convert.ToInt32(Request.QueryString["ID"]);
        }
        if (!Page.IsPostBack)
        {
            if (WebUtility.isNumeric(Request.QueryString["ID"]))//如果是数字
            {
                id = Convert.ToInt32(Request.QueryString["ID"]);
                BindMemberInfo(id);//绑定会员基本信息
            }
            else
            {
                // A missing or non-numeric ID sends the admin back to the member list.
                // Response.Redirect ends the response by default, so the region binding below is
                // not reached.
                Response.Redirect("MemberAllList.aspx");
            }


            PelneLor.BLL.Provinces bll = new PelneLor.BLL.Provinces();
            // Rows with Fid 0 fill the province list, and each lower list shows the rows whose Fid
            // equals the selected parent's ID, so one table serves all three levels.
            List<PelneLor.Model.Provinces> list = bll.GetListByColumn("Fid",0);
            DropDownList2.DataSource = list;
            DropDownList2.DataTextField = "Province_city";
            DropDownList2.DataValueField = "ID";
            DropDownList2.DataBind();


            MemberInfos bll1=new PelneLor.BLL.MemberInfos();

            // The member is looked up again by the raw query string. mebr[0] assumes a MemberInfo
            // row exists, so an ID without one throws here.
            string sea = Request.QueryString["ID"].ToString();
            List<PelneLor.Model.MemberInfo> mebr = mbBll.GetListByColumn("UID", sea);
            // An empty Province leaves the first province selected. FindByValue returns null for a
            // stored value that is not in the list, which makes the Selected assignment throw.
            if (mebr[0].Province.ToString() != "")
            {
                DropDownList2.Items.FindByValue(mebr[0].Province.ToString()).Selected = true;
            }

            //绑定城市列表
		   try
		   {
			 // The city list is bound from the stored province, not from the current selection.
			 // Any failure, such as a value that is not in the list, is swallowed and leaves the
			 // city list as it was.
			 List<PelneLor.Model.Provinces> list1 = bll.GetListByColumn("Fid", mebr[0].Province.ToString());
			 DropDownList3.DataSource = list1;
			 DropDownList3.DataTextField = "Province_city";
			 DropDownList3.DataValueField = "ID";
			 DropDownList3.DataBind();
			 if (mebr[0].City.ToString() != "")
			 {
				 DropDownList3.Items.FindByValue(mebr[0].City.ToString()).Selected = true;
		     }
		   }
		   catch
		   {
		   }
		   
		   try
		   {
			 // Borough choices are the children of the stored city. As with the city list, errors
			 // are swallowed, so the borough list may stay empty.
			 List<PelneLor.Model.Provinces> list1 = bll.GetListByColumn("Fid", mebr[0].City.ToString());
			 DropDownList4.DataSource = list1;
			 DropDownList4.DataTextField = "Province_city";
			 DropDownList4.DataValueField = "ID";
			 DropDownList4.DataBind();
			 if (mebr[0].City.ToString() != "")
			 {
				 DropDownList4.Items.FindByValue(mebr[0].Borough.ToString()).Selected = true;
			 }
		   }
		   catch
		   {
		   }
        }
	}
	   //绑定会员级别
    private void InitMember(DropDownList ddl, int memberGroupID)
    {
        // Every rank from MemberRand becomes an item whose value is Rank_ID, and the one equal to
        // memberGroupID is preselected. Items are appended, so a second call on the same list
        // would add duplicates.
        PelneLor.BLL.MemberRand bll = new PelneLor.BLL.MemberRand();
        List<PelneLor.Model.MemberRand> mmrand = bll.GetAll();

        ListItem item = null;
        foreach (PelneLor.Model.MemberRand mrn in mmrand)
        {
            item = new ListItem();
            item.Value = mrn.Rank_ID.ToString();
            item.Text = mrn.Rank_name;

            if (mrn.Rank_ID == memberGroupID)
            {
                item.Selected = true;
            }

            ddl.Items.Add(item);

            item = null;
        }
    }

    //绑定多选
    private void InitRadionList(RadioButtonList rbList, int valueID)
    {
        // Values are compared as strings, so valueID 1 matches an item with Value "1" but not
        // "01". Every other item is cleared, and if nothing matches, no item stays selected and
        // GetRadionListValue later returns 0.
        for (int i = 0; i < rbList.Items.Count; i++)
        {
            if (rbList.Items[i].Value == valueID.ToString())
            {
                rbList.Items[i].Selected = true;
            }
            else
            {
                rbList.Items[i].Selected = false;
            }
        }
    }

    //绑定单选
    private void InitSelectList(DropDownList ddl, string textStr)
    {
        // Matching is on the display text rather than the value, which pairs with
        // GetDropdownListValue reading the text back on save.
        for (int i = 0; i < ddl.Items.Count; i++)
        {
            if (ddl.Items[i].Text == textStr)
            {
                ddl.Items[i].Selected = true;
            }
            else
            {
                ddl.Items[i].Selected = false;
            }
        }
    }

    /// <summary>
    /// 绑定会员信息
    /// </summary>
    /// <param name="MemberID"></param>
    private void BindMemberInfo(int MemberID)
    {
        // Both records are found by UID. The form is filled only when both exist; otherwise the
        // controls keep their markup defaults.
        List<PelneLor.Model.MemberInfo> mem = mbBll.GetListByColumn("UID", MemberID);
        PelneLor.BLL.UserCommon bll1 = new PelneLor.BLL.UserCommon();
        List<PelneLor.Model.UserCommon> common = bll1.GetListByColumn("UID", MemberID);
        if (common.Count > 0 && mem.Count > 0)
        {
            PelneLor.Model.MemberInfo member = mem[0]; //会员
            Label1.Text = common[0].UserName;
            HiddenField1.Value = string.Empty;
            uUserEmail.Text = common[0].UEmail;
            uFindQuestion.Text = common[0].UQuestion;
            uFindAnswer.Text = common[0].USolution;
            // DropDownList1 is filled only on first load and then kept in view state, so
            // okBtn_Click can read its selected value.
            InitMember(DropDownList1, Convert.ToInt32(member.uGroupId));
            tbPost.Text = member.post;

            //会员账户是否被挂起
            uUserState.Checked = Convert.ToBoolean(member.fMemberState??0) ? true : false;
            // The checkbox ends up showing UState from UserCommon, because this assignment
            // replaces the one made from fMemberState.
            uUserState.Checked = Convert.ToBoolean(common[0].UState) ? true : false;

            // Creation date and user type are not shown on the form. ViewState carries them to
            // okBtn_Click so the UserCommon update writes them back.
            ViewState["time"] = common[0].UCeateDate;
            ViewState["UTY"] = common[0].UserType;

            //赋值 头像照片路径
            Image1.ImageUrl = "~/" + member.uPhotoAddr;
            // Photo height and width are shown as text and parsed back to integers on save.
            imgH.Text = member.uPhotoH.ToString();
            imgW.Text = member.uPhotoW.ToString();


            //会员的详细联系信息
            cAddrInfo.Text = member.cAddrInfo;
            TextBox8.Text = member.pPapersNumber;
            cFaxNumber.Text = member.cFaxNumber;
            cHomePhone.Text = member.cHomePhone;
            cICQNumber.Text = member.cICQNumber;
            cMobilePhone.Text = member.cMobilePhone;
            cMSNNumber.Text = member.cMSNNumber;
            cOfficePhone.Text = member.cOfficePhone;
            cPersonIndex.Text = member.cPersonIndex;
            cPHSNumber.Text = member.cPHSNumber;
            cPrefixal.Text = member.cPrefixal;
            cQQNumber.Text = member.cQQNumber;
            cTrueName.Text = member.cTrueName;
            cUCNumber.Text = member.cUCNumber;

            //会员的额外信息
            pAaH.Text = member.pAaH;
            pAH.Text = member.pAH;
            // Convert.ToDateTime turns a null birthday into DateTime.MinValue rather than
            // throwing.
            pBirthday.Date = Convert.ToDateTime(member.pBirthday);
            pCaH.Text = member.pCaH;
            pEaL.Text = member.pEaL;
            // Sets the display text of whichever pEB item is currently selected to the stored
            // value; okBtn_Click reads that text back.
            pEB.SelectedItem.Text = member.pEB;
            pFamilyInfo.Text = member.pFamilyInfo;
            pLaH.Text = member.pLaH;
            InitRadionList(pMarriage, Convert.ToInt32(member.pMarriage));
            try
            {
                // gongzi is matched by value against pMonthlyIncome. A stored income with no
                // matching item makes FindByValue return null, and the catch leaves the default
                // selection.
                gongzi.Items.FindByValue(member.pMonthlyIncome.ToString()).Selected = true;
            }
            catch { }
            pNation.Text = member.pNation;
            pNos.Text = member.pNos;
            pPaH.Text = member.pPaH;
            InitSelectList(pPapersType, member.pPapersType);
            InitRadionList(pSex, Convert.ToInt32(member.pSex));
            pFamilyInfo.Text = member.pFamilyInfo;

            //会员的公司信息
            dIncName.Text = member.dIncName;
            dIncAddr.Text = member.dIncAddr;
            dDepartment.Text = member.dDepartment;
            TextBox9.Text = member.dOperation;
            dPosition.Text = member.dPosition;
            uIdiograph.Text = member.uIdiograph;



        }
        else
        {
        }
    }

    /// <summary>
    /// 按钮点击事件
    /// </summary>

    protected void okBtn_Click(object sender, EventArgs e)
    {
        PelneLor.BLL.MemberInfo membermg = new PelneLor.BLL.MemberInfo();
        PelneLor.Model.MemberInfo member = new PelneLor.Model.MemberInfo();//对应会员表

        // The stored record is reloaded so that fields not on the form keep their values. With no
        // record, the click does nothing.
        List<PelneLor.Model.MemberInfo> memb = membermg.GetListByColumn("UId", id);//会员基本信息表
        if (memb != null && memb.Count > 0)
        {
            member = memb[0];
        }
        else
        {
            return;
        }


        //会员基本信息表
        PelneLor.Model.UserCommon mem = new PelneLor.Model.UserCommon();
        PelneLor.BLL.UserCommon bllmem = new PelneLor.BLL.UserCommon();
        // memm supplies the stored password hash when the password box is left blank; memm[0]
        // assumes a UserCommon row exists.
        List<PelneLor.Model.UserCommon> memm = bllmem.GetListByColumn("UID", Request.QueryString["ID"].ToString());

        //会员基本信息
        mem.UID = Convert.ToInt32(Request.QueryString["ID"].ToString());
        mem.UserName = Label1.Text;


        // A non-empty entry is stored as an MD5 hash from FormsAuthentication, a hex string. A
        // blank entry keeps the existing hash, so other fields can be edited without resetting the
        // password.
        string pwd = TextBox10.Text.Trim();
        if (!string.IsNullOrEmpty(pwd))
            mem.PassWord = FormsAuthentication.HashPasswordForStoringInConfigFile(pwd, "MD5");
        else
            mem.PassWord = memm[0].PassWord;

        mem.UEmail = uUserEmail.Text.Trim();
        mem.UQuestion = uFindQuestion.Text.Trim();
        mem.USolution = uFindAnswer.Text.Trim();

        // If the first load found no records, view state is missing, and these fall back to type 0
        // and the current time.
        mem.UserType = ViewState["UTY"] != null ? Convert.ToInt32(ViewState["UTY"]) : 0;

        mem.UState = uUserState.Checked == true ? 1 : 0;

        mem.UCeateDate = ViewState["time"] != null ? Convert.ToDateTime(ViewState["time"]) : DateTime.Now;

        // The UserCommon row is saved before any MemberInfo change and its result is not checked.
        // It stays saved even if the upload below fails and the click returns early.
        bllmem.Amend(mem);


        member.uGroupId = Convert.ToInt32(DropDownList1.SelectedValue);
        member.post = tbPost.Text;

        // fMemberState and UState are both taken from the same checkbox, which keeps the two
        // tables in step.
        member.fMemberState = uUserState.Checked == true ? 1 : 0;
      
        string photo = "";
       
        // An empty file name keeps the stored photo path. Otherwise UploadPicFile saves the file
        // using the memberImgFile and imgFilePre settings and returns either the new path or a
        // string starting with "error". In the error case, the text after "error:" is shown and
        // nothing more is saved.
        if (userImgFU.FileName.ToString().Equals(""))
        {
            photo = memb[0].uPhotoAddr;
        }     
        else
        {
            if (userImgFU.HasFile)
            {
                string memberImgFile = System.Configuration.ConfigurationSettings.AppSettings["memberImgFile"].ToString();//用户商家图片上传路径
                string imgFilePre = System.Configuration.ConfigurationSettings.AppSettings["imgFilePre"].ToString();//随机数
                photo = UploadFile.UploadPicFile(userImgFU, memberImgFile, imgFilePre);//图片路径
                if (photo.StartsWith("error"))
                {
                    alert.Show(this, photo.Replace("error:", ""));
                    return;
                }

            }
        }

        // If a file name was given but HasFile is false, for example for an empty file, photo
        // stays "" and the stored path is cleared.
        member.uPhotoAddr = photo;
        //上传头像
      
        member.uPhotoH = imgH.Text != "" ? Convert.ToInt32(imgH.Text.Trim()) : 0;
        // Only an empty box becomes 0. Text such as "12px" makes Convert.ToInt32 throw.
        member.uPhotoW = imgW.Text != "" ? Convert.ToInt32(imgW.Text.Trim()) : 0;

        // fRegisterTime is reset to the current time on every save.
        member.fRegisterTime = DateTime.Now;

        //会员的详细联系信息
        member.cAddrInfo = WebUtility.replaceStr(cAddrInfo.Text);
        member.pPapersNumber = TextBox8.Text.Trim();
        member.cFaxNumber = cFaxNumber.Text.Trim();
        member.cHomePhone = cHomePhone.Text.Trim();
        member.cICQNumber = cICQNumber.Text.Trim();
        member.cMobilePhone = cMobilePhone.Text.Trim();
        member.cMSNNumber = cMSNNumber.Text.Trim();
        member.cOfficePhone = cOfficePhone.Text.Trim();
        member.cPersonIndex = cPersonIndex.Text.Trim();
        member.cPHSNumber = cPHSNumber.Text.Trim();
        member.cPrefixal = WebUtility.replaceStr(cPrefixal.Text.Trim());
        member.cQQNumber = cQQNumber.Text.Trim();
        member.cTrueName = WebUtility.replaceStr(cTrueName.Text.Trim());
        member.cUCNumber = cUCNumber.Text;

        //会员的额外信息
        member.pAaH = pAaH.Text.Replace(",", ",").TrimEnd(',');
        member.pAH = WebUtility.replaceStr(pAH.Text.Trim());
        member.pBirthday = pBirthday.Date;
        // List-style fields have their separators normalised and trailing commas trimmed, so
        // "a,b," is stored as "a,b".
        member.pCaH = WebUtility.replaceStr(pCaH.Text.Replace(",", ",").TrimEnd(','));
        member.pEaL = WebUtility.replaceStr(pEaL.Text.Replace(",", ",").TrimEnd(','));
        member.pEB = pEB.SelectedItem.Text;
        member.pFamilyInfo = WebUtility.StringToHtml(WebUtility.replaceStr(String.Empty));
        member.pLaH = WebUtility.replaceStr(pLaH.Text.Replace(",", ",").TrimEnd(','));
        member.pMarriage = GetRadionListValue(pMarriage);
        // Income is stored as the selected item's text, while BindMemberInfo selects the item by
        // value.
        member.pMonthlyIncome = gongzi.SelectedItem.Text;
        member.pNation = WebUtility.replaceStr(pNation.Text);
        member.pNos = WebUtility.replaceStr(pNos.Text);
        member.pPaH = WebUtility.replaceStr(pPaH.Text.Replace(",", ",").TrimEnd(','));
        member.pPapersType = GetDropdownListValue(pPapersType);
        member.pSex = GetRadionListValue(pSex);
        // Region values are the Provinces IDs from the cascading lists.
        member.City = DropDownList3.SelectedValue.ToString();
        member.Province = DropDownList2.SelectedValue.ToString();
        member.Borough = DropDownList4.SelectedValue.ToString();

        // Privacy settings and the balance and sign-in fields below are not on the form. They are
        // taken from the loaded record so Amend writes them back unchanged.
        member.uPrivacySettings = memb[0].uPrivacySettings;

        //会员的公司信息
        member.dIncName = dIncName.Text.Trim();
        // This later assignment replaces the pFamilyInfo value set above, so the trimmed text box
        // content is what gets stored.
        member.pFamilyInfo = pFamilyInfo.Text.Trim();
        member.dIncAddr = dIncAddr.Text.Trim();
        member.dDepartment = dDepartment.Text.Trim();
        member.dOperation = TextBox9.Text.Trim();
        member.dPosition = dPosition.Text.Trim();
        member.uIdiograph = uIdiograph.Text;

        member.fCostFund = memb[0].fCostFund;
        member.fCostIntegral = memb[0].fCostIntegral;
        member.fCostStamps = memb[0].fCostStamps;
        member.fDelNoteScalar = memb[0].fDelNoteScalar;
        member.fIntegral = memb[0].fIntegral;
        member.fLastSignIP = memb[0].fLastSignIP;
        member.fLastSignTime = memb[0].fLastSignTime;
        member.fLeaveDays = memb[0].fLeaveDays;
        member.fNote = memb[0].fNote;
        member.fSignInTimes = memb[0].fSignInTimes;
        member.fSurplusCapital = memb[0].fSurplusCapital;
        member.fUsableStamps = memb[0].fUsableStamps;
        member.PeriodOfValidity = memb[0].PeriodOfValidity;

        // Only a positive Amend result shows the success message through PageRight and moves to
        // MemberInfo.aspx with id as Pro_ID. A zero result gives no feedback.
        if (membermg.Amend(member) > 0)
        {
            bp.PageRight("会员信息修改成功.","MemberInfo.aspx?Pro_ID="+id+"");
        } 
    }
    private int GetRadionListValue(RadioButtonList rbli)
    {
        // Returns the first selected item's value as an integer. No selection or a non-numeric
        // value gives 0.
        int result = 0;
        foreach (ListItem li in rbli.Items)
        {
            if (li.Selected)
            {
                result = WebUtility.isNumeric(li.Value) ? Convert.ToInt32(li.Value) : 0;
                break;
            }
        }
        return result;
    }

    private string GetDropdownListValue(DropDownList ddl)
    {
        // Returns the trimmed text, not the value, of the first selected item, or an empty string
        // when nothing is selected.
        string result = String.Empty;
        foreach (ListItem li in ddl.Items)
        {
            if (li.Selected)
            {
                result = li.Text.Trim();
                break;
            }
        }
        return result;
    }

    protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
    {
        string sheng = DropDownList2.SelectedValue.ToString();

        PelneLor.BLL.Provinces bll = new PelneLor.BLL.Provinces();
        // Choosing a province rebinds the city list to its children. The borough list is then
        // bound from the first city, which DataBind leaves selected.
        List<PelneLor.Model.Provinces> list = bll.GetListByColumn("Fid", DropDownList2.SelectedValue.ToString());
        DropDownList3.DataSource = list;
        DropDownList3.DataTextField = "Province_city";
        DropDownList3.DataValueField = "ID";
        DropDownList3.DataBind();

        List<PelneLor.Model.Provinces> list1 = bll.GetListByColumn("Fid", DropDownList3.SelectedValue.ToString());
        DropDownList4.DataSource = list1;
        DropDownList4.DataTextField = "Province_city";
        DropDownList4.DataValueField = "ID";
        DropDownList4.DataBind();
        // Both handlers register the same "myscript" key to call Pa(3) in the browser after the
        // postback, so the script appears once per response.
        ClientScript.RegisterStartupScript(this.ClientScript.GetType(), "myscript", " <script> Pa(3); </script> ");
    }
    protected void DropDownList3_SelectedIndexChanged(object sender, EventArgs e)
    {
        PelneLor.BLL.Provinces bll = new PelneLor.BLL.Provinces();
        // A city change rebinds only the borough list; the province and city selections stay as
        // they are.
        List<PelneLor.Model.Provinces> list = bll.GetListByColumn("Fid", DropDownList3.SelectedValue.ToString());
        DropDownList4.DataSource = list;
        DropDownList4.DataTextField = "Province_city";
        DropDownList4.DataValueField = "ID";
        DropDownList4.DataBind();
        ClientScript.RegisterStartupScript(this.ClientScript.GetType(), "myscript", " <script> Pa(3); </script> ");

    }

}
}
