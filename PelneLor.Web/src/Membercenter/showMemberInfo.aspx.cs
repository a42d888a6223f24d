/*
 * Shows the logged-in member's profile inside a page template. Page_Load loads template content
 * through TemplateDo.GetAnalysisContent(7, 2) and replaces the {$MemberInfo$} placeholder with the
 * HTML that GetMemberInfo builds from Session["MemberID"]. GetMemberInfo reads one row from
 * UserCommon.GetRealName and writes four tables. The first table is visible and the other three
 * are hidden with display:none. GetMemberInfo2 turns the same row into an editable contact form.
 * Every value read from the row passes through HtmlText before it reaches the markup; the only
 * exceptions are labels chosen in code.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.TemplateAction;

namespace PelneLor.Web.Membercenter
{
    public partial class showMemberInfo : System.Web.UI.Page
    {
        /// <summary>
        /// One UserCommon instance per page object; both HTML builders query through it.
        /// </summary>
        UserCommon ucBll = new UserCommon();

        /// <summary>
        /// Encodes a value for both element text and single-quoted attributes. Null becomes an
        /// empty string, and apostrophes become &amp;#39; after HtmlEncode.
        /// </summary>
        private static string HtmlText(object value)
        {
            return HttpUtility.HtmlEncode(Convert.ToString(value)).Replace("'", "&#39;");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The placeholder is always replaced. When GetMemberInfo finds no row it is replaced
            // with an empty string, so the template shows no profile tables.
            Response.Write(TemplateDo.GetAnalysisContent(7, 2).Replace("{$MemberInfo$}", GetMemberInfo(Session["MemberID"])));
        }

        private string GetMemberInfo(object userID)
        {
            int _UserID = 0;
            // A non-numeric session value leaves _UserID at 0, and the query still runs with 0.
            if (WebUtility.isNumeric(userID)) { _UserID = Convert.ToInt32(userID); }

            // This method owns the reader and releases it before returning. Only the first row is
            // ever read.
            SqlDataReader myReader = ucBll.GetRealName(_UserID);
            System.Text.StringBuilder html = new System.Text.StringBuilder();
            // With no row, the StringBuilder stays empty and the method returns "".
            if (myReader.Read())
            {

                // MemberInfo1 is the only table shown at first. MemberInfo2 to MemberInfo4 start
                // with display:none, and their ids are what page script must use to reveal them.
                html.Append("<table id='MemberInfo1' border='0' bordercolor='#EEEEEE' bgcolor='#d1d1d1'  cellpadding='2' cellspacing='1' width='100%' align='center' style='border: solid 1px #BEBEBE' class='table90' >");
                // Each optional cell tests the indexer result against null and writes an empty
                // string when the test fails; otherwise the value's ToString is encoded.
                html.Append("<tr><td>用户名：</td><td>" + ((myReader["UserName"] != null) ? HtmlText(myReader["UserName"].ToString()) : string.Empty) + "</td><td>用户邮箱：</td><td>" + ((myReader["UEmail"] != null) ? HtmlText(myReader["UEmail"].ToString()) : string.Empty) + "</td></tr>");
                // The group and category cells are fixed text and are not read from the row.
                html.Append("<tr><td>会员组别：</td><td>会员组</td><td>会员类别：</td><td>普通会员</td></tr>");//临时会员组
                html.Append("<tr><td>资金余额：</td><td>" + ((myReader["fSurplusCapital"] != null) ? HtmlText(myReader["fSurplusCapital"].ToString()) : string.Empty) + "</td><td>可用点券数：</td><td>" + ((myReader["fUsableStamps"] != null) ? HtmlText(myReader["fUsableStamps"].ToString()) : string.Empty) + "</td></tr>");
                html.Append("<tr><td>可用积分：</td><td>" + ((myReader["fIntegral"] != null) ? HtmlText(myReader["fIntegral"].ToString()) : string.Empty) + "</td><td>剩余天数：</td><td>" + ((myReader["fLeaveDays"] != null) ? HtmlText(myReader["fLeaveDays"].ToString()) : string.Empty) + "</td></tr>");//临时信息
                html.Append("<tr><td>会员权限</td><td>会员权限</td><td>&nbsp;</td><td>&nbsp;</td></tr>");//临时信息
                html.Append("<tr><td>注册日期：</td><td>" + ((myReader["fRegisterTime"] != null) ? HtmlText(myReader["fRegisterTime"].ToString()) : string.Empty) + "</td><td>加入日期：</td><td></td></tr>");//临时信息
                html.Append("<tr><td>最后登陆时间：</td><td>" + HtmlText(myReader["fLastSignTime"].ToString()) + "</td><td>最后登录IP：</td><td>" + ((myReader["fLastSignIP"] != null) ? HtmlText(myReader["fLastSignIP"].ToString()) : string.Empty) + "</td></tr>");
                html.Append("</table>");

                html.Append("<table id='MemberInfo2' border='0' bordercolor='#EEEEEE' bgcolor='#d1d1d1'  cellpadding='2' cellspacing='1' width='100%' align='center' style='border: solid 1px #BEBEBE;display:none' class='table90' >");
                html.Append("<tr><td>真实姓名：</td><td>" + ((myReader["cTrueName"] != null) ? HtmlText(myReader["cTrueName"].ToString()) : string.Empty) + "</td><td>称谓：</td><td>" + ((myReader["cPrefixal"] != null) ? HtmlText(myReader["cPrefixal"].ToString()) : string.Empty) + "</td></tr>");
                html.Append("<tr><td>通信地址：</td><td>" + ((myReader["cAddrInfo"] != null) ? HtmlText(myReader["cAddrInfo"].ToString()) : string.Empty) + "</td><td>&nbsp;</td><td>&nbsp;</td></tr>");
                html.Append("<tr><td>办公电话：</td><td>" + ((myReader["cOfficePhone"] != null) ? HtmlText(myReader["cOfficePhone"].ToString()) : string.Empty) + "</td><td>住宅电话：</td><td>" + ((myReader["cHomePhone"] != null) ? HtmlText(myReader["cHomePhone"].ToString()) : string.Empty) + "</td></tr>");
                html.Append("<tr><td>移动电话：</td><td>" + ((myReader["cMobilePhone"] != null) ? HtmlText(myReader["cMobilePhone"].ToString()) : string.Empty) + "</td><td>传真号码：</td><td>" + ((myReader["cFaxNumber"] != null) ? HtmlText(myReader["cFaxNumber"].ToString()) : string.Empty) + "</td></tr>");
                html.Append("<tr><td>小灵通：</td><td>" + ((myReader["cPHSNumber"] != null) ? HtmlText(myReader["cPHSNumber"].ToString()) : string.Empty) + "</td><td>&nbsp;</td><td>&nbsp;</td></tr>");
                // The personal email cell repeats the UEmail column already shown in the first
                // table.
                html.Append("<tr><td>个人主页：</td><td>" + ((myReader["cPersonIndex"] != null) ? HtmlText(myReader["cPersonIndex"].ToString()) : string.Empty) + "</td><td>个人邮箱：</td><td>" + ((myReader["UEmail"] != null) ? HtmlText(myReader["UEmail"].ToString()) : string.Empty) + "</td></tr>");
                html.Append("<tr><td>QQ号码：</td><td>" + ((myReader["cQQNumber"] != null) ? HtmlText(myReader["cQQNumber"].ToString()) : string.Empty) + "</td><td>MSN账号：</td><td>" + ((myReader["cMSNNumber"] != null) ? HtmlText(myReader["cMSNNumber"].ToString()) : string.Empty) + "</td></tr>");
                html.Append("<tr><td>ICQ号码：</td><td>" + ((myReader["cICQNumber"] != null) ? HtmlText(myReader["cICQNumber"].ToString()) : string.Empty) + "</td><td>UC账号：</td><td>" + ((myReader["cUCNumber"] != null) ? HtmlText(myReader["cUCNumber"].ToString()) : string.Empty) + "</td></tr>");
                html.Append("</table>");

                html.Append("<table id='MemberInfo3' border='0' bordercolor='#EEEEEE' bgcolor='#d1d1d1'  cellpadding='2' cellspacing='1' width='100%' align='center' style='border: solid 1px #BEBEBE;display:none' class='table90' >");
                html.Append("<tr><td>出生日期：</td><td>" + ((myReader["pBirthday"] != null) ? HtmlText(myReader["pBirthday"].ToString()) : string.Empty) + "</td><td>证件号码：</td><td>" + ((myReader["pPapersNumber"] != null) ? HtmlText(myReader["pPapersNumber"].ToString()) : string.Empty) + "</td></tr>");
                html.Append("<tr><td>籍贯：</td><td>" + ((myReader["pAH"] != null) ? HtmlText(myReader["pAH"].ToString()) : string.Empty) + "</td><td>民族：</td><td>" + ((myReader["pNation"] != null) ? HtmlText(myReader["pNation"].ToString()) : string.Empty) + "</td></tr>");
                // pSex is compared as a string: "1" gives the male label and "0" gives the female
                // label. Any other value, such as "2" or an empty string, leaves the cell blank.
                string sex = "";
                if (myReader["pSex"].ToString() == "1")
                {
                    sex = "男";
                }
                if (myReader["pSex"].ToString() == "0")
                {
                    sex = "女";
                }
                string parriage = "";
                // pMarriage codes "0", "1" and "2" map to the unmarried, married and divorced
                // labels. Any other code leaves the cell blank.
                if (myReader["pMarriage"].ToString() == "0")
                {
                    parriage = "未婚";
                }
                if (myReader["pMarriage"].ToString() == "1")
                {
                    parriage = "已婚";
                }
                if (myReader["pMarriage"].ToString() == "2")
                {
                    parriage = "离异";
                }
                // sex and parriage hold fixed labels chosen in code, so they are written without
                // HtmlText.
                html.Append("<tr><td>性别：</td><td>" + ((myReader["pSex"] != null) ? sex : string.Empty) + "</td><td>婚姻状况：</td><td>" + ((myReader["pMarriage"] != null) ? parriage : string.Empty) + "</td></tr>");
                // The encoded education value is blanked when the stored text equals the "please
                // select" prompt. An education that was never chosen therefore shows as empty
                // rather than as the prompt.
                string EB = HtmlText(myReader["pEB"].ToString());
                if (myReader["pEB"].ToString() == "请选择")
                {
                    EB = "";
                }
                html.Append("<tr><td>学历：</td><td>" + ((myReader["pEB"] != null) ? EB : string.Empty) + "</td><td>毕业学校：</td><td>" + ((myReader["pNos"] != null) ? HtmlText(myReader["pNos"].ToString()) : string.Empty) + "</td></tr>");
                html.Append("<tr><td>生活爱好：</td><td>" + ((myReader["pLaH"] != null) ? HtmlText(myReader["pLaH"].ToString()) : string.Empty) + "</td><td>文化爱好：</td><td>" + ((myReader["pCaH"] != null) ? HtmlText(myReader["pCaH"].ToString()) : string.Empty) + "</td></tr>");
                html.Append("<tr><td>娱乐休闲爱好：</td><td>" + ((myReader["pEaL"] != null) ? HtmlText(myReader["pEaL"].ToString()) : string.Empty) + "</td><td>体育爱好：</td><td>" + ((myReader["pPaH"] != null) ? HtmlText(myReader["pPaH"].ToString()) : string.Empty) + "</td></tr>");
                // job holds the monthly income band label chosen from the pMonthlyIncome code as a
                // string, e.g. "2" gives "5000-7000" and "5" gives "大于10000". The tests are
                // separate ifs and not else-if, so the last test that matches sets the label. A
                // code that matches nothing leaves it empty.
                string job = "";
                if (myReader["pMonthlyIncome"].ToString() == "-1")
                {
                    job = "";
                }

                if (myReader["pMonthlyIncome"].ToString() == "0")
                {
                    job = "小于1000";
                }
                if (myReader["pMonthlyIncome"].ToString() == "-1")
                {
                    job = "1000-3000";
                }
                if (myReader["pMonthlyIncome"].ToString() == "1")
                {
                    job = "3000-5000";
                }
                if (myReader["pMonthlyIncome"].ToString() == "2")
                {
                    job = "5000-7000";
                }
                if (myReader["pMonthlyIncome"].ToString() == "3")
                {
                    job = "7000-9000";
                }
                if (myReader["pMonthlyIncome"].ToString() == "4")
                {
                    job = "9000-10000";
                }
                if (myReader["pMonthlyIncome"].ToString() == "5")
                {
                    job = "大于10000";
                }
                // The income cell writes the chosen band label, not the raw code.
                html.Append("<tr><td>其它爱好：</td><td>" + ((myReader["pAaH"] != null) ? HtmlText(myReader["pAaH"].ToString()) : string.Empty) + "</td><td>月收入：</td><td>" + ((myReader["pMonthlyIncome"] != null) ? job : string.Empty) + "</td></tr>");
                html.Append("</table>");

                // MemberInfo4 holds the employer fields: company, department, position, duties and
                // address.
                html.Append("<table id='MemberInfo4' border='0' bordercolor='#EEEEEE' bgcolor='#d1d1d1'  cellpadding='2' cellspacing='1' width='100%' align='center' style='border: solid 1px #BEBEBE;display:none' class='table90' >");
                html.Append("<tr><td>单位名称：</td><td>" + ((myReader["dIncName"] != null) ? HtmlText(myReader["dIncName"].ToString()) : string.Empty) + "</td><td>所属部门：</td><td>" + ((myReader["dDepartment"] != null) ? HtmlText(myReader["dDepartment"].ToString()) : string.Empty) + "</td></tr>");
                html.Append("<tr><td>职位：</td><td>" + ((myReader["dPosition"] != null) ? HtmlText(myReader["dPosition"].ToString()) : string.Empty) + "</td><td>负责业务：</td><td>" + ((myReader["dOperation"] != null) ? HtmlText(myReader["dOperation"].ToString()) : string.Empty) + "</td></tr>");
                html.Append("<tr><td>单位地址：</td><td>" + ((myReader["dIncAddr"] != null) ? HtmlText(myReader["dIncAddr"].ToString()) : string.Empty) + "</td><td>&nbsp;</td><td>&nbsp;</td></tr>");
                html.Append("</table>");

            } //if end
            // The reader is released on both paths, whether or not a row was found.
            myReader.Dispose();
            myReader.Close();
            return html.ToString();
        }

        /// <summary>
        /// Builds an editable contact form from the same GetRealName row. The title, address and
        /// phone inputs are prefilled from encoded column values. The homepage, QQ, MSN, ICQ and UC
        /// inputs carry fixed bracketed text instead of stored data. It returns "" when there is no
        /// row and releases the reader either way.
        /// </summary>
        private string GetMemberInfo2(object userID)
        {
            int _UserID = 0;
            if (WebUtility.isNumeric(userID)) { _UserID = Convert.ToInt32(userID); }

            SqlDataReader myReader = ucBll.GetRealName(_UserID);
            System.Text.StringBuilder html = new System.Text.StringBuilder();
            if (myReader.Read())
            {

                html.Append("<table id='tablist' border='0' bordercolor='#EEEEEE' bgcolor='#d1d1d1'  cellpadding='2' cellspacing='1' width='100%' align='center' style='border: solid 1px #BEBEBE' class='table90' >");
                // Values go inside single-quoted value attributes; HtmlText's apostrophe
                // replacement keeps a stored quote from ending the attribute early.
                html.Append("<tr><td >真实姓名：</td><td >" + ((myReader["cTrueName"] != null) ? HtmlText(myReader["cTrueName"].ToString()) : string.Empty) + "</td><td >称谓：</td><td ><input name='cTitle' type='text' value='" + ((myReader["cPrefixal"] != null) ? HtmlText(myReader["cPrefixal"].ToString()) : string.Empty) + "' /></td></tr>");
                html.Append("<tr><td >通信地址：</td><td ><input name='cCommAddr' type='text' value='" + ((myReader["cAddrInfo"] != null) ? HtmlText(myReader["cAddrInfo"].ToString()) : string.Empty) + "' /></td><td >&nbsp;</td><td >&nbsp;</td></tr>");
                html.Append("<tr><td >办公电话：</td><td ><input name='cOfficePhone' id='cOfficePhone' type='text' value='" + ((myReader["cOfficePhone"] != null) ? HtmlText(myReader["cOfficePhone"].ToString()) : string.Empty) + "' /></td>");
                html.Append("<td >住宅电话：</td><td ><input name='cHomePhoen' id='cHomePhone' type='text' value='" + ((myReader["cHomePhone"] != null) ? HtmlText(myReader["cHomePhone"].ToString()) : string.Empty) + "' onblur='isPhone(this,'')' /></td></tr>");
                html.Append("<tr><td >移动电话：</td><td ><input name='cMobilePhone' id='cMobilePhone' type='text' value='" + ((myReader["cMobilePhone"] != null) ? HtmlText(myReader["cMobilePhone"].ToString()) : string.Empty) + "' onblur='isMobile(this,'')' /></td>");
                html.Append("<td >传真号码：</td><td ><input name='cFaxPhone' id='cFaxPhone' type='text' value='" + ((myReader["cFaxNumber"] != null) ? HtmlText(myReader["cFaxNumber"].ToString()) : string.Empty) + "' onblur='isPhone(this,'')' /></td></tr>");
                html.Append("<tr><td >小灵通：</td><td ><input name='cLittleSmart' id='cLittleSmart' type='text' value='" + ((myReader["cPHSNumber"] != null) ? HtmlText(myReader["cPHSNumber"].ToString()) : string.Empty) + "' onblur='isPhone(this,'')' /></td><td >&nbsp;</td><td ></td></tr>");
                // The value here is fixed text and not the stored homepage, so a saved homepage is
                // not shown for editing.
                html.Append("<tr><td >个人主页：</td><td colspan='3' ><input name='cHomePage' type='text' value='[个人主页]' Width='500px' /></td></tr>");
                html.Append("<tr><td >QQ号码：</td><td ><input name='cQQNumber' id='cQQNumber' type='text' value='[QQ]' /></td><td >MSN账号：</td><td ><input name='cMSNNumber' id='cMSNNumber' type='text' value='[MSN]' /></td></tr>");
                html.Append("<tr><td >ICQ号码：</td><td ><input name='cICQNumber' id='cICQNumber' type='text' value='[ICQ]' /></td><td >UC账号：</td><td ><input name='cUCNumber' id='cUCNumber' type='text' value='UC' /></td></tr>");

                // The submit button returns the result of CheckContact(), so a false result from
                // that script cancels the form submission.
                html.Append("<tr><td></td><td colspan='2' align='center'><input type='submit' value='保存联系信息' onclick='return CheckContact()' style='background:#f6f6f6; border-bottom:1px solid silver; border-right:1px solid silver;'></td><td></td></tr></table>");

            } //if end
            // Releases the reader the same way as GetMemberInfo, after the row check and before
            // returning.
            myReader.Dispose();
            myReader.Close();
            return html.ToString();
        }
    }
}
