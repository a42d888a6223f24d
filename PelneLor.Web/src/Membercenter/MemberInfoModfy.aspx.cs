/*
 * Renders and saves a logged-in member's profile editor. Page_Load sends a request with no member
 * ID in session back to the site home page. On a non-postback request it uses the type query
 * value, set by one of four generated forms, to save that form's fields through the UserCommon or
 * MemberInfo business objects. It then writes a template with {$MemberInfo$} replaced by the HTML
 * that GetUserInfo builds from the member's current record, so a save is read back in the same
 * response. GetUserInfo uses HtmlText, GetEB, GetMoneyInfo and the location-list helpers to
 * prefill fields, and the [AjaxMethod] overloads serve the same province, city and borough lists
 * to client script.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using AjaxPro;
using System.Text;
using System.Data.SqlClient;
using PelneLor.Common;
using PelneLor.TemplateAction;
using PelneLor.BLL;
namespace PelneLor.Web.Membercenter
{
    /// <summary>
    /// ASP.NET page whose editing markup is built as strings rather than server controls. Its only
    /// instance state is the member id and the two business objects below, and a Page instance
    /// serves a single request, so none of this carries over between requests.
    /// </summary>
    public class MemberInfoModfy : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        /// <summary>
        /// Member id for this request. It stays -1 unless the non-postback branch reads it from
        /// session, and GetUserInfo reads the session value directly instead of using this field.
        /// </summary>
        private int userid = -1;
        UserCommon ucBll = new UserCommon();//用户业务逻辑对象
        MemberInfo miBll = new MemberInfo();//会员详细信息业务逻辑对象
        /// <summary>
        /// The order matters: the session check runs first, any save runs next, and rendering runs
        /// last, so the HTML shows what was just written. Response.Redirect(string) ends the
        /// response, so a request with no member never reaches the save or render steps.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers this page type with AjaxPro so client script can call the methods marked
            // [AjaxMethod]. It runs on every request, before the login check.
            Utility.RegisterTypeForAjax(typeof(MemberInfoModfy));
            if (Session["MemberID"] == null)
            {
                //如果没有查到登录用户，则跳转
                Response.Redirect("../Default.aspx");
            }
            else
            {
                // A session value that is present but empty counts as not logged in. It is set to
                // null so the next request takes the first branch.
                if (string.IsNullOrEmpty(Session["MemberID"].ToString()))
                {
                    //如果没有查到登录用户，则跳转
                    Session["MemberID"] = null;
                    Response.Redirect("../Default.aspx");
                }
            }

            if (!this.Page.IsPostBack)
            {
                // Convert.ToInt32 on the session object. Only emptiness was checked above, so a
                // value that is not a valid integer throws here.
                userid = Convert.ToInt32(Session["MemberID"]);//取得用户ID

                // type comes from the action of each generated form. For example, the contact form
                // posts to ?type=memlinkinfo and reaches updateMemLinkInfo. An absent or unknown
                // value saves nothing, and the page only renders.
                switch (Request.Params["type"])
                {
                    case "meminfo":
                        updateMemInfo(userid);
                        break;

                    case "memlinkinfo":
                        updateMemLinkInfo(userid);
                        break;

                    case "memperinfo":
                        updateMemPerInfo(userid);
                        break;

                    case "memoperinfo":
                        updateMemOperInfo(userid);
                        break;
                }
            }

            //输出数据到模板
            Response.Write(PelneLor.TemplateAction.TemplateDo.GetAnalysisContent(7, 3).Replace("{$MemberInfo$}", GetUserInfo(Session["MemberID"])));//用户信息
        }

        /// <summary>
        /// 取得用户信息
        /// </summary>
        private string GetUserInfo(object userID)
        {
            // Builds the tab strip and four edit forms from the member's record. When the reader
            // returns no rows, the result is an empty string, so the template placeholder becomes
            // blank.
            StringBuilder result = new StringBuilder();

            //检查ID是否为数值
            int ck_userID = 0;
            // A null or non-numeric id falls back to 0, and 0 is still passed to the query.
            if (WebUtility.isNumeric(userID))
            {
                ck_userID = Convert.ToInt32(userID);
            }

            // One reader carries both account columns (UserName, UEmail, UQuestion, USolution) and
            // member-detail columns (cTrueName, pSex, dIncName and others). Each column named
            // below must be in its result, or the reader's indexer throws.
            SqlDataReader dr = ucBll.GetRealName(ck_userID);
            // Each row read appends the whole tab strip and all four forms.
            while (dr.Read())
            {
                // Tab headings xx1 to xx4 pair, in order, with the divs memInfo, memLinkInfo,
                // memPerInfo and memOperInfo. Only the first div starts visible (display:block);
                // the others start with display:none.
                result.Append("<div id='memTitle'><ul><li id='xx1'>会员信息</li><li id='xx2'>联系信息</li><li id='xx3'>个人信息</li>" +
                    "<li id='xx4'>业务信息</li></ul></div>");
                #region 会员信息修改
                // Each form posts to this same page with its own type value. Field names must
                // match the Request.Params keys read by the matching update method, for example
                // uemail in updateMemInfo. Each showinfoid attribute equals the id of the span
                // placed right after its input.
                result.Append("<div id='memInfo' style='display:block'><form id='memActive1' name='memActive1' method='post' action='?type=meminfo'>");
                // UserName is shown as text, not as an input, so no form field carries it and
                // updateMemInfo never changes it.
                result.Append("<dl><dt>用户名：</dt><dd>" + HtmlText(dr["UserName"]) + "</dd>");
                result.Append("<dt>电子邮箱：</dt><dd><input id='uemail' name='uemail' type='text' reg='email' errinfo='电子邮箱格式不正确，正确的如：email@hotmail.com' showinfoid='emailErr' isnull='false' value='" + HtmlText(dr["UEmail"]) + "' /><span id='emailErr'></span></dd></dl>");

                result.Append("<dl><dt>提示问题：</dt><dd><input type='text' id='uquestion' name='uquestion' isnull='false' showinfoid='uqErr' value='" + HtmlText(dr["UQuestion"]) + "' /><span id='uqErr'></span></dd>");
                result.Append("<dt>提示答案：</dt><dd><input type='text' id='uanswer' name='uanswer' value='" + HtmlText(dr["USolution"]) + "' isnull='false' showinfoid='usErr' /><span id='usErr'></span></dd></dl>");

                result.Append("<div class='sBtn'><input type='submit' id='memInfoBtn' value='保存' /></div></form></div>");
                #endregion

                #region 联系信息修改
                // Contact form with twelve posted values read by updateMemLinkInfo. Nine are text
                // inputs, and province, city and borough come from the select lists built further
                // down.
                result.Append("<div id='memLinkInfo' style='display:none;'><form id='memActive2' name='memActive2' method='post' action='?type=memlinkinfo'>");
                result.Append("<dl><dt>真实姓名：</dt><dd><input type='text' id='ctruename' name='ctruename' value='" + HtmlText(dr["cTrueName"]) + "'/></dd>");
                result.Append("<dt>称谓：</dt><dd><input type='text' id='cprefixal' name='cprefixal' value='" + HtmlText(dr["cPrefixal"]) + "' /></dd></dl>");

                result.Append("<dl><dt>办公电话：</dt><dd><input type='text' id='cofficephone' name='cofficephone' value='" + HtmlText(dr["cOfficePhone"]) + "' reg='tel' errinfo='办公电话格式不正确！正确如：028-12345678' showinfoid='oficeeErr' /><span id='oficeeErr'></span></dd>");
                result.Append("<dt>住宅电话：</dt><dd><input type='text' id='chomephone' name='chomephone' value='" + HtmlText(dr["cHomePhone"]) + "' reg='tel' errinfo='住宅电话格式不正确！正确如：028-12345678' showinfoid='htErr' /><span id='htErr'></span></dd></dl>");

                result.Append("<dl><dt>移动电话：</dt><dd><input type='text' id='cmobilephone' name='cmobilephone' value='" + HtmlText(dr["cMobilePhone"]) + "' reg='mobile' errinfo='移动电话格式不正确！正确如：13800000000' showinfoid='mErr' isnull='true' /><span id='mErr'></span></dd>");
                result.Append("<dt>传真电话：</dt><dd><input type='text' id='cfaxnumber' name='cfaxnumber' value='" + HtmlText(dr["cFaxNumber"]) + "' reg='tel' errinfo='传真号码格式错误！' showinfoid='fErr' /><span id='fErr'></span></dd></dl>");

                result.Append("<dl><dt>联系地址：</dt><dd><input type='text' id='caddrinfo' name='caddrinfo' value='" + HtmlText(dr["cAddrInfo"]) + "' /></dd>");
                result.Append("<dt>个人主页：</dt><dd><input type='text' id='cpersonindex' name='cpersonindex' value='" + HtmlText(dr["cPersonIndex"]) + "' reg='url' errinfo='格式为http://www.xxx.com！' showinfoid='pErr' /><span id='pErr'></span></dd></dl>");

                // The zip input posts as postzip, but it is read from and saved to the post
                // column.
                result.Append("<dl><dt>邮编：</dt><dd><input type='text' id='postzip' name='postzip' reg='zip' errinfo='邮编号码应于６位数字组成！' showinfoid='zErr' value='" + HtmlText(dr["post"]) + "' /><span id='zErr'></span></dd>" +
                    "<dt></dt><dd><span id='zErr'></span></dd></dl>");
                // Province, City and Borough hold list IDs as text. A database null gives "" from
                // DBNull.ToString(), which the helpers treat as non-numeric: nothing is
                // preselected, and the city and borough labels stay empty. The borough helper
                // receives City as its parent id and Borough as the value to select.
                result.Append("<br/><div id='askjhdkja'>" +
                    "<label>省/市：</label>" +
                    "<span><input type='hidden'  name='name' id='czname'/> <input type='hidden'  name='name' id='cznameq'/> " + Provinces(dr["Province"].ToString()) + " 省<label id='city'>" + Provinces_City(dr["Province"].ToString(), dr["City"].ToString()) + "</label> <label id='Borougha'>" + Provinces_Borough(dr["City"].ToString(), dr["Borough"].ToString()) + "</label> </span></div>");
                result.Append("<div class='sBtn'><input type='submit' id='memLinkInfoBtn' value='保存' /></div></form></div>");
                #endregion

                #region 个人信息修改
                // Personal form. Sex, marriage, education and income are posted through the hidden
                // inputs sexHid, marriageHid, ebHid and mHid, which are what updateMemPerInfo
                // reads. The visible radios and selects are not read directly.
                result.Append("<div id='memPerInfo' style='display:none;'><form id='memActive3' name='memActive3' method='post' action='?type=memperinfo'>");
                // In the format string, "/" is the current culture's date separator, so
                // Replace("-", "/") converts output from cultures that use "-". For example, 1
                // March 1985 comes out as 1985/03/01, the shape shown in errinfo.
                try
                {
                    // This is wrapped in try because Convert.ToDateTime throws when the column
                    // holds something that is not a date. A database null arrives as DBNull and
                    // renders an empty value. When conversion fails the
                    // whole birthday field is left out, and rendering continues with the ID number
                    // field.
                    result.Append("<dl><dt>出生日期：</dt><dd><input type='text' reg='/^((19)?\\d{2}|200[1-5])(\\/| )(0?\\d|1[1,2])(\\/| )([0,1,2]?\\d|3[0,1])$/' errinfo='日期在1900－2005之间，格式如：1985/03/01' showinfoid='birthdayErr' isnull='false' id='birthday' name='birthday' value='" + (dr["pBirthday"] != null && !Convert.IsDBNull(dr["pBirthday"]) ? Convert.ToDateTime(dr["pBirthday"]).ToString("yyyy/MM/dd").Replace("-", "/") : "") + "' /><span id='birthdayErr'>*</span></dd>");
                }
                catch { }
                result.Append("<dt>证件号码：</dt><dd><input type='text' id='pernumber' name='pernumber' value='" + HtmlText(dr["pPapersNumber"]) + "' /></dd></dl>");

                result.Append("<dl><dt>籍贯：</dt><dd><input type='text' id='pah' name='pah' value='" + HtmlText(dr["pAH"]) + "' /></dd>");
                result.Append("<dt>民族：</dt><dd><input type='text' id='pnation' name='pnation' value='" + HtmlText(dr["pNation"]) + "' /></dd></dl>");

                //性别
                string sexStr = "";
                // Only the codes 0, 1 and 2 produce radios, with the matching radio checked. A
                // non-numeric value or any other number leaves the cell empty. Each radio passes
                // 'sexHid' to getValueaa, which ties the choice to the hidden field below.
                if (WebUtility.isNumeric(dr["pSex"]))
                {
                    switch (Convert.ToInt32(dr["pSex"]))
                    {
                        case 0:
                            sexStr = "<input type='radio' checked=\"checked\" name='rdioSex' id='sex0'  value='0' onclick=\"getValueaa(this,'sexHid')\"/><label for='sex0' >女</label><input type='radio' name='rdioSex' id='sex1'  value='1' onclick=\"getValueaa(this,'sexHid')\"/><label for='sex1' >男</label><input type='radio' name='rdioSex'  value='2' onclick=\"getValueaa(this,'sexHid')\" id='sex2'/><label for='sex2' >保密</label>";
                            break;
                        case 1:
                            sexStr = "<input type='radio' name='rdioSex' id='sex0'  value='0' onclick=\"getValueaa(this,'sexHid')\"/><label for='sex0' >女</label><input type='radio' checked=\"checked\" name='rdioSex' id='sex1'  value='1' onclick=\"getValueaa(this,'sexHid')\"/><label for='sex1' >男</label><input type='radio' name='rdioSex'  value='2' onclick=\"getValueaa(this,'sexHid')\" id='sex2'/><label for='sex2' >保密</label>";
                            break;
                        case 2:
                            sexStr = "<input type='radio' name='rdioSex' id='sex0'  value='0' onclick=\"getValueaa(this,'sexHid')\"/><label for='sex0' >女</label><input type='radio' name='rdioSex' id='sex1'  value='1' onclick=\"getValueaa(this,'sexHid')\"/><label for='sex1' >男</label><input type='radio' checked=\"checked\" name='rdioSex'  value='2' onclick=\"getValueaa(this,'sexHid')\" id='sex2'/><label for='sex2' >保密</label>";
                            break;
                    }
                }

                //婚姻状况
                string marriageStr = "";
                // Same scheme as sex, for marriage: codes 0 to 2 give three radios, each passing
                // 'marriageHid', and any other value gives no radios.
                if (WebUtility.isNumeric(dr["pMarriage"]))
                {
                    switch (Convert.ToInt32(dr["pMarriage"]))
                    {
                        case 0:
                            marriageStr = "<input type='radio' checked=\"checked\" name='radioMarriage' id='marriage0'  value='0' onclick=\"getValueaa(this,'marriageHid')\"/><label for='marriage0' >未婚</label><input type='radio' name='radioMarriage' id='marriage1'  value='1' onclick=\"getValueaa(this,'marriageHid')\"/><label for='marriage1' >已婚</label><input type='radio' name='radioMarriage'  value='2' onclick=\"getValueaa(this,'marriageHid')\" id='marriage2'/><label for='marriage2' >离异</label>";
                            break;
                        case 1:
                            marriageStr = "<input type='radio' name='radioMarriage' id='marriage0'  value='0' onclick=\"getValueaa(this,'marriageHid')\"/><label for='marriage0' >未婚</label><input type='radio' checked=\"checked\" name='radioMarriage' id='marriage1'  value='1' onclick=\"getValueaa(this,'marriageHid')\"/><label for='marriage1' >已婚</label><input type='radio' name='radioMarriage'  value='2' onclick=\"getValueaa(this,'marriageHid')\" id='marriage2'/><label for='marriage2' >离异</label>";
                            break;
                        case 2:
                            marriageStr = "<input type='radio' name='radioMarriage' id='marriage0'  value='0' onclick=\"getValueaa(this,'marriageHid')\"/><label for='marriage0' >未婚</label><input type='radio' name='radioMarriage' id='marriage1'  value='1' onclick=\"getValueaa(this,'marriageHid')\"/><label for='marriage1' >已婚</label><input type='radio' checked=\"checked\" name='radioMarriage'  value='2' onclick=\"getValueaa(this,'marriageHid')\" id='marriage2'/><label for='marriage2' >离异</label>";
                            break;
                    }
                }

                // Both hidden fields default to 0 when the stored value is not numeric. A member
                // with no stored sex or marriage therefore posts 0 on save, and updateMemPerInfo
                // stores that 0 unless the client changes the field first.
                result.Append("<input type='hidden' id='sexHid' name='sexHid' value='" + (WebUtility.isNumeric(dr["pSex"]) ? Convert.ToInt32(dr["pSex"]) : 0) + "' />");
                result.Append("<input type='hidden' id='marriageHid' name='marriageHid' value='" + (WebUtility.isNumeric(dr["pMarriage"]) ? Convert.ToInt32(dr["pMarriage"]) : 0) + "' />");
                result.Append("<dl><dt>性别：</dt><dd>" + sexStr + "</dd>");
                result.Append("<dt>婚姻状况：</dt><dd>" + marriageStr + "</dd></dl>");

                //学历
                result.Append("<dl><dt>学历：</dt><dd>" + GetEB(Convert.ToString(dr["pEB"])) + "</dd>");
                // Education above comes from GetEB. Its hidden ebHid field, not the select,
                // carries the value that is saved.
                result.Append("<dt>毕业学校：</dt><dd><input type='text' id='pnos' name='pnos' value='" + HtmlText(dr["pNos"]) + "' /></dd></dl>");

                //爱好
                result.Append("<dl><dt>生活爱好：</dt><dd><input type='text' id='plah' name='plah' reg='/^(\\w|[一-龥])+((,|，)(\\w|[一-龥])+)*$/' errinfo='多个爱好请用,号分隔！' showinfoid='lahErr' value='" + HtmlText(dr["pLaH"]) + "' /><span id='lahErr'></span></dd>");
                // Each hobby pattern in reg accepts runs of word characters or CJK ideographs
                // separated by an ASCII or full-width comma. "读书,足球" matches; a trailing comma or
                // a space does not.
                result.Append("<dt>文化爱好：</dt><dd><input type='text' id='pcah' name='pcah' reg='/^(\\w|[一-龥])+((,|，)(\\w|[一-龥])+)*$/' errinfo='多个爱好请用,号分隔！' showinfoid='cahErr' value='" + HtmlText(dr["pCaH"]) + "' /><span id='cahErr'></span></dd></dl>");

                result.Append("<dl><dt>娱乐休闲爱好：</dt><dd><input type='text' id='peal' name='peal' reg='/^(\\w|[一-龥])+((,|，)(\\w|[一-龥])+)*$/' errinfo='多个爱好请用,号分隔！' showinfoid='ealErr' value='" + HtmlText(dr["pEaL"]) + "' /><span id='ealErr'></span></dd>");
                result.Append("<dt>体育爱好：</dt><dd><input type='text' id='ppah' name='ppah' reg='/^(\\w|[一-龥])+((,|，)(\\w|[一-龥])+)*$/' errinfo='多个爱好请用,号分隔！' showinfoid='pahErr' value='" + HtmlText(dr["pPaH"]) + "' /><span id='pahErr'></span></dd></dl>");

                result.Append("<dl><dt>其它爱好：</dt><dd><input type='text' id='aah' name='aah' reg='/^(\\w|[一-龥])+((,|，)(\\w|[一-龥])+)*$/' errinfo='多个爱好请用,号分隔！' showinfoid='aahErr' value='" + HtmlText(dr["pAaH"]) + "' /><span id='aahErr'></span></dd>");

                // Income is stored as the band text itself; GetMoneyInfo matches it against its
                // list to preselect an option.
                result.Append("<dt>月收入：</dt><dd>" + GetMoneyInfo(Convert.ToString(dr["pMonthlyIncome"])) + "</dd></dl>");

                result.Append("<div class='sBtn'><input type='submit' id='memPerInfoBtn' value='保存' /></div></form></div>");
                #endregion

                #region 业务信息修改
                // Business form with five text fields, saved by updateMemOperInfo under the same
                // keep-old-value rule as the other member-detail forms.
                result.Append("<div id='memOperInfo' style='display:none;'><form id='memActive4' name='memActive4' method='post' action='?type=memoperinfo'>");
                result.Append("<dl><dt>所在公司：</dt><dd><input type='text' id='incname' name='incname' value='" + HtmlText(dr["dIncName"]) + "' /></dd>");
                result.Append("<dt>所属部门：</dt><dd><input type='text' id='department' name='department' value='" + HtmlText(dr["dDepartment"]) + "' /></dd></dl>");

                result.Append("<dl><dt>职位：</dt><dd><input type='text' id='position' name='position' value='" + HtmlText(dr["dPosition"]) + "' /></dd>");
                result.Append("<dt>负责业务：</dt><dd><input type='text' id='operation' name='operation' value='" + HtmlText(dr["dOperation"]) + "' /></dd></dl>");

                result.Append("<dl><dt>单位地址：</dt><dd><input type='text' id='incaddr' name='incaddr' value='" + HtmlText(dr["dIncAddr"]) + "' /></dd></dl>");

                result.Append("<div class='sBtn'><input type='submit' id='memOperInfoBtn' value='保存' /></div></form></div>");
                #endregion
            }
            // The reader is released once the loop ends; the builder already holds all the markup
            // built from it.
            dr.Dispose();
            dr.Close();

            return result.ToString();
        }

        /// <summary>
        /// Encodes a value for element text and for single-quoted attributes. After HtmlEncode, any
        /// remaining ' becomes &amp;#39;, so a value such as O'Neil stays inside value='...'. Null
        /// gives "", and DBNull also gives "" because its ToString() returns an empty string.
        /// </summary>
        private static string HtmlText(object value)
        {
            return value != null ? HttpUtility.HtmlEncode(value.ToString()).Replace("'", "&#39;") : "";
        }

        /// <summary>
        /// 设置学历
        /// </summary>
        private string GetEB(string ebStr)
        {
            // The hidden ebHid field holds the stored text, and that is what gets saved. Options
            // use their index as the value, so preselection compares text: pEB "本科" selects index
            // 6. A stored value that is not in the list, such as "6", selects nothing and shows
            // 请选择, while ebHid still holds "6".
            StringBuilder sb = new StringBuilder();
            // Ten levels. Their order fixes the option values 0 to 9, which are not what gets
            // saved.
            string[] eb = new string[] { "小学", "中学", "职中", "高中", "专科", "高职", "本科", "研究生", "博士生", "其它" };
            sb.Append("<input type='hidden' id='ebHid' name='ebHid' value='" + HtmlText(ebStr) + "' />");
            // The select has no name attribute, so the browser does not post it. getText receives
            // the select and the hidden field's id, which leaves ebHid as the only education value
            // sent to the server.
            sb.Append("<select onchange=\"getText(this,'ebHid')\">");
            sb.Append("<option value='-1'>请选择</option>");
            for (int ii = 0; ii < eb.Length; ii++)
            {
                if (ebStr == eb[ii])
                {
                    sb.Append("<option value='" + ii + "' selected='selected'>" + eb[ii] + "</option>\n");
                }
                else
                {
                    sb.Append("<option value='" + ii + "'>" + eb[ii] + "</option>\n");
                }
            }
            sb.Append("</select>");
            return sb.ToString();
        }

        /// <summary>
        /// 设置月收入
        /// </summary>
        private string GetMoneyInfo(string mi)
        {
            // Same mechanism as GetEB for the seven income bands. For example, a stored
            // "3000-5000" preselects index 2, and mHid posts back the stored text until the client
            // changes it.
            StringBuilder sb = new StringBuilder();
            string[] mif = new string[] { "小于1000", "1000-3000", "3000-5000", "5000-7000", "7000-9000", "9000-10000", "大于10000" };
            sb.Append("<input type='hidden' id='mHid' name='mHid' value='" + HtmlText(mi) + "' />");
            sb.Append("<select onchange=\"getText(this,'mHid')\">");
            sb.Append("<option value='-1'>请选择</option>");
            for (int ii = 0; ii < mif.Length; ii++)
            {
                if (mi == mif[ii])
                {
                    sb.Append("<option value='" + ii + "' selected='selected'>" + mif[ii] + "</option>\n");
                }
                else
                {
                    sb.Append("<option value='" + ii + "'>" + mif[ii] + "</option>\n");
                }
            }
            sb.Append("</select>");
            return sb.ToString();
        }

        //修改会员信息
        private void updateMemInfo(int uid)
        {
            //取得用户信息
            UserCommon ucBll = new UserCommon();//用户信息业务逻辑类
            // This local ucBll hides the field of the same name; both are fresh UserCommon
            // objects. GetId loads the account row that the posted values are merged into.
            PelneLor.Model.UserCommon uc = ucBll.GetId(uid);//会员

            #region 判断数据
            // A value overwrites the loaded one only when it is posted non-empty, so clearing a
            // box in the form keeps the old value.
            if (!string.IsNullOrEmpty(Request.Params["uemail"])) uc.UEmail = Request.Params["uemail"];
            if (!string.IsNullOrEmpty(Request.Params["uquestion"])) uc.UQuestion = Request.Params["uquestion"];
            if (!string.IsNullOrEmpty(Request.Params["uanswer"])) uc.USolution = Request.Params["uanswer"];
            #endregion

            #region 修改数据
            // Each Amend call writes one named column for uid. UUpdate records the save time from
            // the server clock.
            ucBll.Amend(uid, "UEmail", uc.UEmail.ToString());
            ucBll.Amend(uid, "UQuestion", uc.UQuestion.ToString());
            ucBll.Amend(uid, "USolution", uc.USolution.ToString());
            ucBll.Amend(uid, "UUpdate", DateTime.Now);
            #endregion

            try
            {
                ucBll.Amend(uid, "UEmail", uc.UEmail.ToString());
                ucBll.Amend(uid, "UQuestion", uc.UQuestion.ToString());
                ucBll.Amend(uid, "USolution", uc.USolution.ToString());
                ucBll.Amend(uid, "UUpdate", DateTime.Now);
            }
            catch { }
        }

        //修改联系信息
        private void updateMemLinkInfo(int uid)
        {
            //得到会员信息
            List<PelneLor.Model.MemberInfo> mimene = miBll.GetListByColumn("UID", uid);

            // Saves only when exactly one member-detail row exists for the UID. With no rows or
            // with several, the post is ignored and nothing tells the user.
            if (mimene.Count == 1)
            {
                #region 判断数据
                // Empty posted values keep the stored value, so no contact field can be blanked
                // from this form.
                if (!string.IsNullOrEmpty(Request.Params["ctruename"])) mimene[0].cTrueName = Request.Params["ctruename"];
                if (!string.IsNullOrEmpty(Request.Params["cprefixal"])) mimene[0].cPrefixal = Request.Params["cprefixal"];
                if (!string.IsNullOrEmpty(Request.Params["postzip"])) mimene[0].post = Request.Params["postzip"];
                if (!string.IsNullOrEmpty(Request.Params["cofficephone"])) mimene[0].cOfficePhone = Request.Params["cofficephone"];
                if (!string.IsNullOrEmpty(Request.Params["chomephone"])) mimene[0].cHomePhone = Request.Params["chomephone"];
                if (!string.IsNullOrEmpty(Request.Params["cmobilephone"])) mimene[0].cMobilePhone = Request.Params["cmobilephone"];
                if (!string.IsNullOrEmpty(Request.Params["cfaxnumber"])) mimene[0].cFaxNumber = Request.Params["cfaxnumber"];
                if (!string.IsNullOrEmpty(Request.Params["caddrinfo"])) mimene[0].cAddrInfo = Request.Params["caddrinfo"];
                if (!string.IsNullOrEmpty(Request.Params["cpersonindex"])) mimene[0].cPersonIndex = Request.Params["cpersonindex"];
                // Provinces, City and borough are the name attributes of the select lists built by
                // the location helpers, so their values are list IDs, not place names.
                if (!string.IsNullOrEmpty(Request.Params["Provinces"])) mimene[0].Province = Request.Params["Provinces"];
                if (!string.IsNullOrEmpty(Request.Params["City"])) mimene[0].City = Request.Params["City"];
                if (!string.IsNullOrEmpty(Request.Params["borough"])) mimene[0].Borough = Request.Params["borough"];
                #endregion

                #region 修改数据
                // Columns are written one at a time. A throw in any call, such as ToString() on a
                // null field, skips the remaining columns and is swallowed, while the writes
                // already done stay in place.
                try
                {
                    miBll.Amend(uid, "cTrueName", mimene[0].cTrueName.ToString());
                    miBll.Amend(uid, "cPrefixal", mimene[0].cPrefixal.ToString());
                    miBll.Amend(uid, "post", mimene[0].post.ToString());
                    miBll.Amend(uid, "cOfficePhone", mimene[0].cOfficePhone.ToString());
                    miBll.Amend(uid, "cHomePhone", mimene[0].cHomePhone.ToString());
                    miBll.Amend(uid, "cMobilePhone", mimene[0].cMobilePhone.ToString());
                    miBll.Amend(uid, "cFaxNumber", mimene[0].cFaxNumber.ToString());
                    miBll.Amend(uid, "cAddrInfo", mimene[0].cAddrInfo.ToString());
                    miBll.Amend(uid, "cPersonIndex", mimene[0].cPersonIndex.ToString());
                    miBll.Amend(uid, "Province", mimene[0].Province.ToString());
                    miBll.Amend(uid, "City", mimene[0].City.ToString());
                    miBll.Amend(uid, "Borough", mimene[0].Borough.ToString());
                }
                catch { }
                #endregion
            }
        }

        //修改个人信息
        private void updateMemPerInfo(int uid)
        {
            //得到会员信息
            List<PelneLor.Model.MemberInfo> mimene = miBll.GetListByColumn("UID", uid);

            // Same rule as the contact save: the row is updated only when exactly one
            // member-detail record matches the UID.
            if (mimene.Count == 1)
            {
                #region 判断数据
                // Convert.ToDateTime parses with the server's current culture. Text it cannot
                // parse throws here, outside the try, and the exception leaves Page_Load.
                if (!string.IsNullOrEmpty(Request.Params["birthday"])) mimene[0].pBirthday = Convert.ToDateTime(Request.Params["birthday"]);
                if (!string.IsNullOrEmpty(Request.Params["pernumber"])) mimene[0].pPapersNumber = Request.Params["pernumber"];
                if (!string.IsNullOrEmpty(Request.Params["pah"])) mimene[0].pAH = Request.Params["pah"];
                if (!string.IsNullOrEmpty(Request.Params["pnation"])) mimene[0].pNation = Request.Params["pnation"];
                // GetUserInfo always renders sexHid and marriageHid, defaulting to 0, so a normal
                // post always carries a numeric value for both.
                if (WebUtility.isNumeric(Request.Params["sexHid"])) mimene[0].pSex = Convert.ToInt32(Request.Params["sexHid"]);
                if (WebUtility.isNumeric(Request.Params["marriageHid"])) mimene[0].pMarriage = Convert.ToInt32(Request.Params["marriageHid"]);
                // Whatever the client leaves in ebHid and mHid is stored as is. Rendering later
                // matches it against the option text of GetEB and GetMoneyInfo.
                if (!string.IsNullOrEmpty(Request.Params["ebHid"])) mimene[0].pEB = Request.Params["ebHid"];
                if (!string.IsNullOrEmpty(Request.Params["plah"])) mimene[0].pLaH = Request.Params["plah"];
                if (!string.IsNullOrEmpty(Request.Params["pcah"])) mimene[0].pCaH = Request.Params["pcah"];
                if (!string.IsNullOrEmpty(Request.Params["peal"])) mimene[0].pEaL = Request.Params["peal"];
                if (!string.IsNullOrEmpty(Request.Params["ppah"])) mimene[0].pPaH = Request.Params["ppah"];
                if (!string.IsNullOrEmpty(Request.Params["aah"])) mimene[0].pAaH = Request.Params["aah"];
                if (!string.IsNullOrEmpty(Request.Params["mHid"])) mimene[0].pMonthlyIncome = Request.Params["mHid"];

                if (!string.IsNullOrEmpty(Request.Params["sexHid"])) mimene[0].pSex = Convert.ToInt32(Request.Params["sexHid"]);
                if (!string.IsNullOrEmpty(Request.Params["marriageHid"])) mimene[0].pMarriage = Convert.ToInt32(Request.Params["marriageHid"]);
                #endregion

                #region 修改数据
                // pNos is written straight from the request and outside the try, so it is saved
                // even if a later column fails.
                if (!string.IsNullOrEmpty(Request.Params["pnos"])) miBll.Amend(uid, "pNos", Request.Params["pnos"]);
                try
                {
                    // pBirthday is stored as text via ToString(), and GetUserInfo reads it back
                    // with Convert.ToDateTime. The text format therefore has to stay parseable on
                    // the rendering side.
                    miBll.Amend(uid, "pBirthday", mimene[0].pBirthday.ToString());
                    miBll.Amend(uid, "pPapersNumber", mimene[0].pPapersNumber.ToString());
                    miBll.Amend(uid, "pAH", mimene[0].pAH.ToString());
                    miBll.Amend(uid, "pNation", mimene[0].pNation.ToString());
                    miBll.Amend(uid, "pSex", mimene[0].pSex.ToString());
                    miBll.Amend(uid, "pMarriage", mimene[0].pMarriage.ToString());
                    miBll.Amend(uid, "pEB", mimene[0].pEB.ToString());
                    miBll.Amend(uid, "pLaH", mimene[0].pLaH.ToString());
                    miBll.Amend(uid, "pCaH", mimene[0].pCaH.ToString());
                    miBll.Amend(uid, "pEaL", mimene[0].pEaL.ToString());
                    miBll.Amend(uid, "pPaH", mimene[0].pPaH.ToString());
                    miBll.Amend(uid, "pAaH", mimene[0].pAaH.ToString());
                    miBll.Amend(uid, "pMonthlyIncome", mimene[0].pMonthlyIncome.ToString());
                }
                catch { }
                #endregion
            }
        }

        //修改业务信息
        private void updateMemOperInfo(int uid)
        {
            //得到会员信息
            List<PelneLor.Model.MemberInfo> mimene = miBll.GetListByColumn("UID", uid);

            // Same one-row rule and keep-old-value merge as the other member-detail saves, here
            // for five company columns.
            if (mimene.Count == 1)
            {
                #region 判断数据
                if (!string.IsNullOrEmpty(Request.Params["incname"])) mimene[0].dIncName = Request.Params["incname"];
                if (!string.IsNullOrEmpty(Request.Params["department"])) mimene[0].dDepartment = Request.Params["department"];
                if (!string.IsNullOrEmpty(Request.Params["position"])) mimene[0].dPosition = Request.Params["position"];
                if (!string.IsNullOrEmpty(Request.Params["operation"])) mimene[0].dOperation = Request.Params["operation"];
                if (!string.IsNullOrEmpty(Request.Params["incaddr"])) mimene[0].dIncAddr = Request.Params["incaddr"];
                #endregion

                #region 修改数据
                // As in the other saves, a failure in any Amend call stops the remaining columns
                // and is swallowed.
                try
                {
                    miBll.Amend(uid, "dIncName", mimene[0].dIncName.ToString());
                    miBll.Amend(uid, "dDepartment", mimene[0].dDepartment.ToString());
                    miBll.Amend(uid, "dPosition", mimene[0].dPosition.ToString());
                    miBll.Amend(uid, "dOperation", mimene[0].dOperation.ToString());
                    miBll.Amend(uid, "dIncAddr", mimene[0].dIncAddr.ToString());
                }
                catch { }
                #endregion
            }
        }


        /// <summary>
        /// 省
        /// </summary>
        /// <returns></returns>
        [AjaxMethod]
        public string Provinces()
        {
            // Rows whose Fid is 0 form the top-level (province) list. When there are no rows, the
            // result is an empty string rather than an empty select.
            StringBuilder sb = new StringBuilder();
            PelneLor.BLL.Provinces pr = new PelneLor.BLL.Provinces();
            PelneLor.BLL.GarrenixEstablish te = new PelneLor.BLL.GarrenixEstablish();
            List<PelneLor.Model.Provinces> pro = pr.GetListByColumn("Fid", 0);
            if (pro.Count > 0)
            {
                sb.Append("<select id=\"Provinces\" name=\"Provinces\" onchange=\"Province(this)\">");
                sb.Append("<option value='' selected>--请选择--</option>");

                foreach (PelneLor.Model.Provinces p in pro)
                {
                    sb.Append("<option value=" + p.ID + ">" + p.Province_city + "</option> ");
                }
                sb.Append("</select>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Same province list, built while rendering and with a preselected option. A numeric str,
        /// trimmed, marks the option whose ID equals it; for example, "12" marks ID 12. Otherwise
        /// strs stays 0, so an option is marked only if some row has ID 0.
        /// </summary>
        [AjaxMethod]
        public string Provinces(string str)
        {
            StringBuilder sb = new StringBuilder();
            PelneLor.BLL.Provinces pr = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> pro = pr.GetListByColumn("Fid", 0);
            if (pro.Count > 0)
            {
                sb.Append("<select id=\"Provinces\" name=\"Provinces\" onchange=\"Province(this)\">");
                int strs = 0;
                if (WebUtility.isNumeric(str))
                {
                    strs = Convert.ToInt32(str.Trim());
                    sb.Append("<option value=''>--请选择--</option>");
                }
                else
                {
                    sb.Append("<option value='' checked>--请选择--</option>");
                }
                foreach (PelneLor.Model.Provinces p in pro)
                {
                    if (strs == p.ID)
                    {
                        sb.Append("<option value=" + p.ID + " selected>" + p.Province_city + "</option> ");
                    }
                    else
                    {
                        sb.Append("<option value=" + p.ID + ">" + p.Province_city + "</option> ");
                    }
                }
                sb.Append("</select>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 市
        /// </summary> 
        [AjaxMethod]
        public string Provinces_City(string idstr)
        {
            // Lists the children of idstr, for use by client script after a province changes. No
            // option is preselected, and idstr goes to GetListByColumn as a string. An id with no
            // children returns "".
            StringBuilder sb = new StringBuilder();
            PelneLor.BLL.Provinces pr = new PelneLor.BLL.Provinces();

            List<PelneLor.Model.Provinces> city = pr.GetListByColumn("Fid", idstr);

            if (city.Count > 0)
            {
                sb.Append("<select id=\"City\" name=\"City\" onchange=\"Citys(this)\">");
                sb.Append("<option value='' selected>--请选择--</option> ");
                foreach (PelneLor.Model.Provinces c in city)
                {
                    sb.Append("<option value=" + c.ID + ">" + c.Province_city + "</option> ");
                }
                sb.Append("</select>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Render-time city list. It queries children only when proStr is numeric, then preselects
        /// cityStr under the same rule as the province list. For a member with no stored province,
        /// proStr is "", so the list stays empty and the method returns "".
        /// </summary>
        private string Provinces_City(string proStr, string cityStr)
        {
            StringBuilder sb = new StringBuilder();
            PelneLor.BLL.Provinces pr = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> city = new List<PelneLor.Model.Provinces>();
            if (WebUtility.isNumeric(proStr))
            {
                city = pr.GetListByColumn("Fid", proStr);
            }
            if (city.Count > 0)
            {
                sb.Append("<select id=\"City\" name=\"City\" onchange=\"Citys(this)\">");
                int strs = 0;
                if (WebUtility.isNumeric(cityStr))
                {
                    strs = Convert.ToInt32(cityStr);
                    sb.Append("<option value=''>--请选择--</option>");
                }
                else
                {
                    sb.Append("<option value='' selected='selected'>--请选择--</option>");
                }
                foreach (PelneLor.Model.Provinces p in city)
                {
                    if (strs == p.ID)
                    {
                        sb.Append("<option value=" + p.ID + " selected='selected'>" + p.Province_city + "</option> ");
                    }
                    else
                    {
                        sb.Append("<option value=" + p.ID + ">" + p.Province_city + "</option> ");
                    }
                }
                sb.Append("</select>");
            }
            return sb.ToString();
        }


        /// <summary>
        /// 县
        /// </summary>
        [AjaxMethod]
        public string Provinces_Borough(string idstr)
        {
            // Borough list under idstr, with no placeholder option, and with every option written
            // with selected. Its select is named borough, which is the key updateMemLinkInfo
            // reads.
            StringBuilder sb = new StringBuilder();

            PelneLor.BLL.Provinces pr = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> Borough = pr.GetListByColumn("Fid", idstr);
            if (Borough.Count > 0)
            {
                sb.Append("<select id=\"borough\" name=\"borough\" onchange=\"Borough(this)\">");
                foreach (PelneLor.Model.Provinces b in Borough)
                {
                    sb.Append("<option value=" + b.ID + " selected>" + b.Province_city + "</option> ");
                }
                sb.Append("</select>");
            }
            return sb.ToString();
        }
        /// <summary>
        /// Render-time borough list. The first argument is the parent id (GetUserInfo passes the
        /// member's City), and the second is the stored Borough to preselect. The rules match the
        /// two-argument Provinces_City: no query unless the parent is numeric, and "" when nothing
        /// is found.
        /// </summary>
        private string Provinces_Borough(string proStr, string cityStr)
        {
            StringBuilder sb = new StringBuilder();
            PelneLor.BLL.Provinces pr = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> city = new List<PelneLor.Model.Provinces>();
            if (WebUtility.isNumeric(proStr))
            {
                city = pr.GetListByColumn("Fid", proStr);
            }
            if (city.Count > 0)
            {
                sb.Append("<select id=\"Borough\" name=\"Borough\" onchange=\"Borough(this)\">");
                int strs = 0;
                if (WebUtility.isNumeric(cityStr))
                {
                    strs = Convert.ToInt32(cityStr);
                    sb.Append("<option value=''>--请选择--</option>");
                }
                else
                {
                    sb.Append("<option value='' selected='selected'>--请选择--</option>");
                }
                foreach (PelneLor.Model.Provinces p in city)
                {
                    if (strs == p.ID)
                    {
                        sb.Append("<option value=" + p.ID + " selected='selected'>" + p.Province_city + "</option> ");
                    }
                    else
                    {
                        sb.Append("<option value=" + p.ID + ">" + p.Province_city + "</option> ");
                    }
                }
                sb.Append("</select>");
            }
            return sb.ToString();
        }

    }
}
