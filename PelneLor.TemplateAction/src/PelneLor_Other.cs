/*
 * Builds the HTML fragments that the site's templates embed. These cover the member greeting, the
 * city switch, survey forms and vote results, the shop, forum and captcha switches, group-buy
 * listings and details, product comment lists, rankings and their pager, shop listings, hot
 * searches, link blocks and the cascading province, city and district selects. Nearly every method
 * is static and works the same way: it reads the current HttpContext (session, query string,
 * cookies, mapped paths), gets rows from BLL classes, raw SQL through SqlHelper or SqlDataAdapter,
 * or XML settings files, and returns concatenated markup. Tokens in [$...$] and {$...$} form are
 * written out unchanged and never substituted here. The shared helpers are EscapeSql for quoted
 * SQL literals, subString for truncation, PelneLor_userHeadImg for avatars and
 * PelneLor_SearchResultPager for offset-based page links. No state is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using PelneLor.Model;
using PelneLor.BLL;
using PelneLor.DBUtility;
using PelneLor.Common;
using System.Web;

namespace PelneLor.TemplateAction
{
    /// <summary>
    /// 模板中其他通用标签的输出
    /// </summary>
    public class PelneLor_Other
    {
        /// <summary>
        /// The constructor does nothing. Only the instance methods Get, GetNumAll and GetPercent
        /// need an object; every other member is static and is called through the class.
        /// </summary>
        public PelneLor_Other()
        { }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the text can sit inside a single-quoted SQL literal,
            // for example O'Neil becomes O''Neil, which SQL Server reads back as O'Neil. A null
            // input returns null, and a string with no quotes comes back with the same content.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 通用
        #region 欢迎信息
        /// <summary>
        /// 欢迎信息
        /// </summary>
        /// <returns>字符串</returns>
        public static string MemberState()
        {
            //系统配置
            SystemicParameter.SystemicParameters();
            // Any non-null value under the session key "MemberName" counts as logged in. Its
            // ToString() is what the greeting shows.
            if (HttpContext.Current.Session["MemberName"] != null)//验证会员是否登陆
            {
                // A logged-in member gets the greeting and a link to the member-centre exit page.
                // The login and registration links are only built in the other branch.
                return "[$您好$]，<span style='color:red'>" + HttpContext.Current.Session["MemberName"].ToString() + "</span>[$欢迎您回来$]!&nbsp;&nbsp;【<a href='[$DummyList$]Membercenter/ExitMemberCenter.html'>[$退出管理$]</a>】。";
            }
            else
            {
                string HTML = "[$您好，欢迎光临！开始购物之旅。$] <a href=\"[$DummyList$]login.html\">[$登陆$]</a>";
                // WhetherRegin is compared as the string "1", so any other value, including null,
                // leaves out the registration link and returns only the welcome text and the login
                // link.
                if (SystemicParameter.WhetherRegin == "1")
                {
                    HTML += "| <a href='[$DummyList$]Reg.html'>[$免费注册$]</a>";
                }
                return HTML;
            }               
        }
        #endregion

        #region 城市切换
        /// <summary>
        /// 城市切换
        /// </summary>
        public static string SwitchCity()
        {
            Websitepz Bsitepz = new Websitepz();
            // Reads the site configuration with id 1 and uses the first item. Indexing [0] expects
            // at least one row, and an empty list throws ArgumentOutOfRangeException.
            List<PelneLor.Model.WebsitePz> Wplist = Bsitepz.GetId(1);
            // The city-switch markup, which opens Controls/Area.aspx in a dialog through
            // openWithIframe, is produced only when WhetherSites is 1. Every other value returns
            // an empty string, so the template slot stays blank.
            if (Wplist[0].WhetherSites == 1)
            {
                return "<font size=\"+1\"><strong>[$MyCity$]</strong></font><br><a href=# onClick=\"openWithIframe('选择城市','[$WebUrl$][$DummyList$]Controls/Area.aspx',550,320);\" class=\"black\">[$切换城市$]</a>";
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion

        #region PelneLor_Other用于调查问卷开始
        #region 说明
        /// <summary>
        /// Renders the active survey. It picks one questionnaire, loads its questions and writes
        /// one collapsible table per question, whose inputs depend on QuestionType. When no
        /// questionnaire has QA_Appearance = 1, it returns an empty string before any question
        /// query runs.
        /// </summary>
        public static string PelneLor_diaocha()
        {
            StringBuilder sb = new StringBuilder();
            PelneLor.BLL.Questionnaire biao = new PelneLor.BLL.Questionnaire();
            // The filter carries its own ORDER BY, so the list comes back with the latest
            // QA_Endtime first and lstq[0] is the questionnaire whose questions are shown.
            string sqlstr = " QA_Appearance = 1 order by QA_Endtime desc";
            List<PelneLor.Model.Questionnaire> lstq = biao.GetList(sqlstr);
            if (lstq.Count == 0)
            {
                return string.Empty;
            }
            // The chosen questionnaire's QA_ID is the value matched against the QuestionID column
            // to fetch its questions.
            string id = lstq[0].QA_ID.ToString();
            PelneLor.BLL.QuestionList listbiao = new PelneLor.BLL.QuestionList();

            int count = 0;
            int pageCount = 5;
            List<PelneLor.Model.QuestionList> list = listbiao.GetListByColumn("QuestionID", id, 5, 5, out count, out pageCount);
            sb.Append("<dl>");
            foreach (PelneLor.Model.QuestionList q in list)
            {
                // The label calls showorhidden with the question ID, and the table opened next
                // gets that same ID as its element id, so clicking the question text can toggle
                // its answer area.
                sb.Append("<dt> <label style='cursor:hand' onClick=\"javascript:showorhidden('" + q.ID + "')\"> ·" + q.QuestionContent.ToString() + "</label><dt>");
                sb.Append("<table id='" + q.ID + "' style='display:block;' >");//问题
                // QuestionDiscription holds the options as entries separated by '|', each written
                // as "label,count". For example "Yes,3|No,5" gives the options Yes and No; only
                // the part before the first comma is displayed here.
                string sd = q.QuestionDiscription.ToString();
                // Type 3 is a single choice: one radio group named "dx" plus the question ID, so
                // each question's group is separate from the others on the page.
                if (q.QuestionType == 3)//单选
                {
                    string[] yy = sd.Split('|');
                    int p = 0;
                    foreach (string y in yy)
                    {
                        string yi = y;
                        // p is incremented before it is used, so option values are 1-based
                        // positions. With "Yes,3|No,5", Yes posts 1 and No posts 2, not the label
                        // text.
                        p++;
                        string lai = yi.Split(',')[0].ToString();
                        sb.Append("<tr><td><input type=\"radio\"  id='dx' name='dx" + q.ID + "' value=\"" + p + "\">" + lai + "</td></tr>");
                    }
                    // The first image button submits through tptj and the second shows results
                    // through tpck, both with the question ID. The same tpck call follows types 4
                    // and 6.
                    sb.Append("<tr><td><label style='cursor:hand' onClick='javascript:tptj(" + q.ID + ")' > <img alt='' src='[$WebUrl$][$DummyList$]images/button_img1.jpg' border='0' /></label><label style='cursor:hand' onClick='javascript:tpck(" + q.ID + ")' > <img alt='' src='[$WebUrl$][$DummyList$]images/button_img2.jpg' border='0' /></label></td></tr>");
                }
                
                // Type 4 is a multiple choice. Checkboxes named "dxs" plus the ID share the same
                // 1-based numbering and are submitted through tpdx.
                if (q.QuestionType == 4)//多选
                {
                    string[] yy = sd.Split('|');
                    int p = 0;
                    foreach (string y in yy)
                    {
                        string yi = y;
                        p++;
                        string lai = yi.Split(',')[0].ToString();
                        sb.Append("<tr><td><input type=\"checkbox\" name=\"dxs" + q.ID + "\" value=\"" + p + "\">" + lai + "</td></tr>");
                    }
                    sb.Append("<tr><td><label style='cursor:hand' onClick='javascript:tpdx(" + q.ID + ")' > <img alt='' src='[$WebUrl$][$DummyList$]images/button_img1.jpg' border='0' /></label><label style='cursor:hand' onClick='javascript:tpck(" + q.ID + ")' > <img alt='' src='[$WebUrl$][$DummyList$]images/button_img2.jpg' border='0' /></label></td></tr>");
                }
                // Types 1 and 2 both get a free-text box named "hd" plus the ID and a reply button
                // calling tphd. Neither reads QuestionDiscription.
                if (q.QuestionType == 1 || q.QuestionType == 2)//问答
                {
                    sb.Append("<tr><td><input id='hd' name='hd" + q.ID + "' type='text' /></td></tr>");
                    sb.Append("<tr><td><input id='Button1' onClick='javascript:tphd(" + q.ID + ")'  type='button' value='我要回复' /></td></tr>");
                }
                // Type 6 (true or false) is built like type 3, but its radios are named "sf" plus
                // the ID and are submitted through tpsf. A type matched by none of these branches
                // gets an empty table.
                if (q.QuestionType == 6)//是非
                {
                    string[] yy = sd.Split('|');
                    int p = 0;
                    foreach (string y in yy)
                    {
                        string yi = y;
                        p++;
                        string lai = yi.Split(',')[0].ToString();
                        sb.Append("<tr><td><input type=\"radio\"  id='dx' name='sf" + q.ID + "' value=\"" + p + "\">" + lai + "</td></tr>");
                    }
                    sb.Append("<tr><td><label style='cursor:hand' onClick='javascript:tpsf(" + q.ID + ")' > <img alt='' src='[$WebUrl$][$DummyList$]images/button_img1.jpg' border='0' /></label><label style='cursor:hand' onClick='javascript:tpck(" + q.ID + ")' > <img alt='' src='[$WebUrl$][$DummyList$]images/button_img2.jpg' border='0' /></label></td></tr>");
                }
                sb.Append("</table>");
            }
            sb.Append("<dl>");
            return sb.ToString();
        }
        #endregion
        #region 投票查看
        /// <summary>
        /// 投票查看
        /// </summary>
        /// <param name="strid">问题编号</param>
        public static string PelneLor_chakan(int strid)
        {
            // Renders the vote results for one question. A first pass adds up the second field of
            // every "label,count" entry in QuestionDiscription to get the total, then a second
            // pass writes one row per option with its count and percentage.
            PelneLor.BLL.QuestionList bll = new PelneLor.BLL.QuestionList();
            string sqlstr = bll.GetId(strid).QuestionDiscription;
            string[] str = sqlstr.Split('|');
            decimal decNumAll = 0;
            foreach (var j in str)//总票数
            {
                // Each entry must contain a comma followed by a decimal number. A missing count
                // raises IndexOutOfRangeException and a non-numeric one raises FormatException, so
                // one bad entry stops the whole table.
                decNumAll = Convert.ToDecimal(j.Split(',')[1]) + decNumAll; ;
            }
            string sfh = "<table width=100% border=1 cellpadding=0 cellspacing=0 text-align: center>\n";
            foreach (var json in str)
            {
                string jsons = json;
                string name = jsons.Split(',')[0].ToString();
                decimal num = Convert.ToDecimal(json.Split(',')[1]);//投票数
                // The total is only zero when every option has zero votes. Bumping it to 1 makes
                // each percentage 0/1*100 = 0 instead of dividing by zero.
                if (decNumAll == 0)
                { //防止除数为0
                    decNumAll++;
                }
                // Decimal arithmetic is used. For "Yes,3|No,1" the total is 4, so Yes gets 3/4*100
                // = 75 and No gets 25.
                decimal baifenbi = (num / decNumAll) * 100;
                string vs = baifenbi.ToString();
                // The percentage is cut, not rounded, to five characters. For 1 of 3 votes,
                // 33.3333… becomes "33.33", and for 2 of 3, 66.666… becomes "66.66" rather than
                // 66.67.
                if (vs.Length > 5)
                {
                    vs = vs.Substring(0, 5);
                }
                // The same truncated string sets the bar image width as a percentage and the
                // printed label, so the bar length always matches the number shown.
                sfh = sfh + "<tr><td width=100 style=font-size:9pt;text-align:center>"
                    + name + "</td><td width=50 style= font-size: 9pt; color=red;text-align:center>"
                    + num.ToString() + "票</td><td style=font-size:9pt><img src=admin/images/1_11.jpg height=10 width=" + vs + "%>" + vs + "%</td></tr>\n";
            }
            sfh = sfh + "";
            return sfh;
        }
        #endregion
        #region 问题内容
        /// <summary>
        /// 问题内容
        /// </summary>
        /// <param name="strContent">内容</param>
        /// <param name="strjj">问题</param>
        public void Get(string strContent, string strjj)
        {
            string[] dd = strContent.Split(',');

            string cc = "";
            cc = "<tr><td width=100 colspan=3 style=font-size:9pt;text-align:center>问题：" + strjj + "</td></tr>\n";

            foreach (string qd in dd)
            {
                cc = cc + "<tr><td width=100 colspan=3 style=font-size:9pt;text-align:center>" + qd + "</td></tr>\n";
            }
        }
        #endregion
        #region 求总数
        /// <summary>
        /// 求总数
        /// </summary>
        public decimal GetNumAll(string strNum) {
            // Adds up the integer before the first comma of every '|'-separated entry. For example
            // "3,a|5,b" gives 8. A non-integer first field throws FormatException.
            decimal j = 0;

            char[] ss = { '|' };
            string[] d = strNum.Split(ss);

            foreach (string q in d)
            {
                j = j + (decimal)Convert.ToInt32(q.Split(',')[0].ToString());
            }
            return j;
        }

        #endregion
        #region 问题投票比
        /// <summary>
        /// Returns a fraction, not a percentage. For example 3 of 4 gives 0.75. A zero total is
        /// raised to 1, so the result then equals decItem, which is 0 when nothing has been
        /// counted.
        /// </summary>
        public decimal GetPercent(decimal decItem, decimal decNumAll) { //问题投票比
            if (decNumAll == 0)
            { //防止除数为0
                decNumAll++;
            }

            decimal j = decItem / decNumAll;
            return j;
        }
        #endregion
        #endregion
        #region 获取LOGO图片
        /// <summary>
        /// 获取LOGO图片
        /// </summary>
        public static string GetLogo()
        {
            PelneLor.BLL.Websitepz bll = new PelneLor.BLL.Websitepz();
            List<PelneLor.Model.WebsitePz> list = new List<PelneLor.Model.WebsitePz>();
            list = bll.GetAll();
            // SystemicParameters() is called before LogoionURL is read, the same order every
            // settings-based method in this class follows.
            SystemicParameter.SystemicParameters();
            return SystemicParameter.LogoionURL;
        }
        #endregion

        #region 商城是否开启
        /// <summary>
        /// 商城是否开启
        /// </summary>
        public static string IsShopOn()
        {
            string status = string.Empty;
            SystemicParameter.SystemicParameters();
            // The result is an attribute fragment for the template to place inside a tag. It is
            // empty when WhetherShope is any value other than 0, and hides the element when it is
            // 0.
            if (SystemicParameter.WhetherShope == 0)
            {
                status = "style='display:none;'";
            }
            return status;
        }
        #endregion
        #region 论坛是否开启
        /// <summary>
        /// 论坛是否开启
        /// </summary>
        public static string IsBBSOn()
        {
            string status = string.Empty;
            SystemicParameter.SystemicParameters();
            // The forum element is hidden only when WhetherCloseBSS equals 0. Any other value
            // returns an empty string and leaves it visible.
            if (SystemicParameter.WhetherCloseBSS == 0)
            {
                status = "style='display:none;'";
            }
            return status;
        }
        #endregion
        #region 验证码
        /// <summary>
        /// 验证码
        /// </summary>
        /// <returns>string</returns>
        public static string Validate()
        {
            string html = "";
            SystemicParameter.SystemicParameters();
            // With LoginWhertherValidate set to "1", this shows a code box and the captcha image.
            // Clicking the image reloads it with a random rdm query value so the browser fetches a
            // new image instead of a cached one.
            if (SystemicParameter.LoginWhertherValidate == "1")
            {
                html = "<ul>[$验证码$]：<input type=\"text\" name=\"code1\" id=\"code1\"  class=\"inc02\" style=\" width:50px; height:13px\"/>&nbsp;&nbsp;<img id=\"Image1\" src=\"[$WebUrl$][$DummyList$]configuration/system/Image.aspx\" style=\"cursor:hand\" alt=\"点击刷新\" onclick=\"document.getElementById('Image1').src='[$WebUrl$][$DummyList$]configuration/system/Image.aspx?rdm='+Math.random();\" style=\"height:22px;border-width:0px;\" /> </ul>";
            }
            else
            {
                // When the captcha is off, an empty hidden input keeps the same name and id code1,
                // so the form still posts a code1 field in both cases.
                html = "<input name=\"code1\" id=\"code1\" type=\"hidden\" value=\"\">";
            }
            return html;
        }
        #endregion
        #endregion
        #region 团（抢）购 类 start

        #region 团购列表页面
        /// <summary>
        /// 团购列表页面
        /// </summary>
        public static string GroupBuy(string OrderFiled, int PageIndex, string ClassID, int typeID)
        {
            // Only WhetherSites from the site configuration with id 1 is used below, to decide
            // whether the audit and area filter is added.
            PelneLor.BLL.Websitepz bll = new PelneLor.BLL.Websitepz();
            List<PelneLor.Model.WebsitePz> list = bll.GetId(1);
            int PageCount;
            int recordCount;
            string ImgHeight = "";//图片高
            string ImgWidth = "";//图片宽
            string ItemDetail = "";//URL
            int ProNameLen = 0;//名称长度
            int PageSize = 0;//显示记录数
            int ContentLen = 0;
            // Display settings come from ~/XML/GroupBuy.xml, from the Info node with genre 'Gls'.
            // Each descendant element is matched by name and other names are ignored. A missing
            // element keeps its default, so PageSize stays 0 and the image size stays empty. If
            // several matching Info nodes exist, the last one wins.
            XPathDocument xpdoc = new XPathDocument(System.Web.HttpContext.Current.Server.MapPath("~/XML/GroupBuy.xml"));
            XPathNavigator Nav = xpdoc.CreateNavigator();
            XPathNodeIterator iter = Nav.Select("/GroupBuy/Info[@genre='Gls']");
            while (iter.MoveNext())
            {
                XPathNodeIterator iter1 = iter.Current.SelectDescendants(XPathNodeType.Element, false);
                while (iter1.MoveNext())
                {
                    switch (iter1.Current.Name)
                    {
                        case "ImgHeight":
                            ImgHeight = iter1.Current.Value;
                            break;
                        case "ImgWidth":
                            ImgWidth = iter1.Current.Value;
                            break;
                        case "ProNameLen":
                            // Convert.ToInt32 throws FormatException when one of the numeric
                            // settings holds non-numeric text, so a bad XML value stops the whole
                            // list.
                            ProNameLen = Convert.ToInt32(iter1.Current.Value);
                            break;
                        case "ContentLen":
                            ContentLen = Convert.ToInt32(iter1.Current.Value);
                            break;
                        case "PageSize":
                            PageSize = Convert.ToInt32(iter1.Current.Value);
                            break;
                        case "Url":
                            ItemDetail = iter1.Current.Value;
                            break;
                    }
                }
            }
            string ParentPath = "";
            Substation ss = new Substation();
            // ParentPath from Substation is the area value used in the multi-site filter below.
            ParentPath = ss.ParentPath;
            StringBuilder SB = new StringBuilder();
            PelneLor.BLL.Product bllpro = new PelneLor.BLL.Product();
            string Fields = " P.Pro_ID,P.Pro_Name,P.Pro_Description,P.Pro_MarketPrice,P.Pro_Stock,P.Pro_SmallImages,P.ProU_ID,I.Pur_ActStartTime,I.Pur_ActEndTime,I.Pur_Deposit,I.Pur_Count,I.Pur_ladderCount,I.Pur_ladderPrice,I.Pur_ActDescription ";
            string TableName = " [PelneLor_Product] P,[PelneLor_IntePurchase] I ";
            // Without the multi-site option, every product with a matching group-purchase row is
            // listed, with no audit or area condition.
            string Condition = " P.Pro_ID=I.Pro_ID ";
            if (list[0].WhetherSites.ToString() == "1")
            {
                // In multi-site mode, only audited products are listed, and ParentPath goes into a
                // one-item IN list. For example "0,1" becomes in('0,1'), which matches a Pro_Area
                // equal to the whole string, not to either number.
                Condition = " P.Pro_ID=I.Pro_ID and P.Pro_Audit=1 and P.Pro_Area in('" + EscapeSql(ParentPath) + "')";
            }
            int classID;
            // The class filter is added only when ClassID is not empty, not "0" and parses as an
            // int, and the parsed number is what gets appended. For example "12" adds " and
            // Pro_CID=12", while "abc" adds nothing.
            if (ClassID != string.Empty && ClassID != "0" && int.TryParse(ClassID, out classID))
            {
                Condition = Condition + " and Pro_CID=" + classID;
            }
            string SelectOrder = OrderFiled;
            // SalesPromotion gets the fields, tables, condition, order and paging values and
            // returns the rows of the requested page, with the total record count and page count
            // set through the out parameters.
            System.Data.DataTable dt = bllpro.SalesPromotion(Fields, Condition, TableName, SelectOrder, PageIndex, PageSize, out recordCount, out PageCount);
            // The page number is clamped only after the query has run, so only the displayed
            // number changes. The order matters: with PageCount 0 (no rows), the first check sets
            // 0 and the second raises it to 1. PageIndex 7 with PageCount 3 shows as 3.
            if (PageIndex >= PageCount)
            {
                PageIndex = PageCount;
            }
            if (PageIndex <= 0)
            {
                PageIndex = 1;
            }
            SB.Append("<dl class='tuangoutou'>");
            SB.Append("<dt>" + "以下 <span>" + recordCount + "</span> 条结果，显示方式是 <span>");
            // typeID 0 gives the image-and-text table and 1 gives the picture grid. Any other
            // value writes the header without a mode name and both pagers, but no products.
            if (typeID == 0)
            {
                SB.Append("图文版");
            }
            else if (typeID == 1)
            {
                SB.Append("图片版");
            }
            SB.Append("</span></dt>");
            // Up and Down are page-side scripts that receive the current page number, so moving
            // between pages is decided in the browser.
            SB.Append("<dd>共有记录<span>" + recordCount + "</span>条  当前是第<span>" + PageIndex + "</span>页  共有<span>" + PageCount + "</span>页  <a href=\"javascript:Up(" + PageIndex + ")\">上一页</a>  <a href=\"javascript:Down(" + PageIndex + ")\">下一页</a></dd>");
            SB.Append("</dl>");
            if (typeID == 0)
            {
                SB.Append("<table class='tuwenlist'>");
                SB.Append("<thead><tr><th>商品图片</th><th>商品名称</th><th>商品简介</th><th>团购价格</th><th>商品操作</th></tr></thead><tbody>");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string pljgs = "";
                    string JieElement = "";
                    // The group price is the first entry of the comma-separated Pur_ladderPrice,
                    // formatted with two decimals. For example "88.5,80" shows 88.50. A
                    // non-numeric first entry shows 0.00, and when either ladder column is empty
                    // JieElement stays empty, so only the ￥ sign appears.
                    if (Convert.ToString(dt.Rows[i]["Pur_ladderCount"]) != string.Empty && Convert.ToString(dt.Rows[i]["Pur_ladderPrice"]) != string.Empty)
                    {
                        string[] strgmsn = dt.Rows[i]["Pur_ladderCount"].ToString().Split(',');
                        string[] strgmjg = dt.Rows[i]["Pur_ladderPrice"].ToString().Split(',');
                        pljgs = strgmsn[0];
                        if (WebUtility.isNumeric(strgmjg[0]))
                        {
                            // Convert.ToSingle and ToString("f2") follow the current culture's
                            // number format.
                            float iProductDef = Convert.ToSingle(strgmjg[0]);
                            JieElement = iProductDef.ToString("f2");
                        }
                        else
                        {
                            JieElement = "0.00";
                        }
                    }
                    SB.Append("<tr>" + "<td>" + "<img src=\"" + dt.Rows[i]["Pro_SmallImages"] + "\" alt=\"" + dt.Rows[i]["Pro_Name"].ToString() + "\" style=\"" + "" + "width:" + ImgWidth + "; height:" + ImgHeight + "\">" + "</td>");
                    // The title and description cells link to the configured detail URL with
                    // ?ID=Pro_ID. The displayed text goes through WebPublic.SetLen with the
                    // lengths read from the XML.
                    SB.Append("<td>" + "<a href=\"" + ItemDetail + "?ID=" + dt.Rows[i]["Pro_ID"] + "\">" + WebPublic.SetLen(dt.Rows[i]["Pro_Name"].ToString(), ProNameLen) + "</a>" + "</td>");
                    SB.Append("<td>" + "<a href=\"" + ItemDetail + "?ID=" + dt.Rows[i]["Pro_ID"] + "\">" + WebPublic.SetLen(dt.Rows[i]["Pro_Description"].ToString(), ContentLen) + "</a>" + "</td>");
                    SB.Append("<td>" + "团购价" + "<span>￥" + JieElement + "</span>" + "</td>");
                    SB.Append("<td><ul>");
                    SB.Append("<li class=\"oper1\"><a href=\"" + ItemDetail + "?ID=" + dt.Rows[i]["Pro_ID"] + "\">" + "购买" + "</a></li>");
                    // The collect link is relative to the current page, while the buy and compare
                    // links use the configured detail URL.
                    SB.Append("<li class=\"oper2\"><a href=\"Collection.aspx?ID=" + dt.Rows[i]["Pro_ID"] + "\">" + "收藏" + "</a></li>");
                    SB.Append("<li class=\"oper3\"><a href=\"" + ItemDetail + "?ID=" + dt.Rows[i]["Pro_ID"] + "\">" + "比较" + "</a></li>");
                    SB.Append("</ul></td>" + "</tr>");
                    SB.Append("<tr><td colspan='5'><hr/></td></tr>");
                }
                SB.Append("</tbody></table>");
            }
            else if (typeID == 1)
            {
                // In picture mode each product is its own small table inside one wrapper div,
                // holding the same fields as the rows of mode 0.
                SB.Append("<div class='tuwenitemlist'>");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string pljgs = "";
                    string JieElement = "";
                    if (Convert.ToString(dt.Rows[i]["Pur_ladderCount"]) != string.Empty && Convert.ToString(dt.Rows[i]["Pur_ladderPrice"]) != string.Empty)
                    {
                        string[] strgmsn = dt.Rows[i]["Pur_ladderCount"].ToString().Split(',');
                        string[] strgmjg = dt.Rows[i]["Pur_ladderPrice"].ToString().Split(',');
                        pljgs = strgmsn[0];
                        if (WebUtility.isNumeric(strgmjg[0]))
                        {
                            float iProductDef = Convert.ToSingle(strgmjg[0]);
                            JieElement = iProductDef.ToString("f2");
                        }
                        else
                        {
                            JieElement = "0.00";
                        }
                    }
                    SB.Append("<table class='tuwenitem'><tbody>");
                    SB.Append("<tr>" + "<td>" + "<img src=\"" + dt.Rows[i]["Pro_SmallImages"] + "\" alt=\"" + dt.Rows[i]["Pro_Name"].ToString() + "\" style=\"" + "" + "width:" + ImgWidth + "; height:" + ImgHeight + "\">" + "</td>" + "</tr>");
                    SB.Append("<tr>" + "<td>" + "<a href=\"" + ItemDetail + "?ID=" + dt.Rows[i]["Pro_ID"] + "\">" + WebPublic.SetLen(dt.Rows[i]["Pro_Name"].ToString(), ProNameLen) + "</a>" + "</td>" + "</tr>");
                    SB.Append("<tr>" + "<td>" + "<a href=\"" + ItemDetail + "?ID=" + dt.Rows[i]["Pro_ID"] + "\">" + WebPublic.SetLen(dt.Rows[i]["Pro_Description"].ToString(), ContentLen) + "</a>" + "</td>" + "</tr>");
                    SB.Append("<tr>" + "<td>" + "团购价" + "<span>￥" + JieElement + "</span>" + "</td>" + "</tr>");
                    SB.Append("<tr>" + "<td>" + "<ul>");
                    SB.Append("<li class=\"oper1\"><a href=\"" + ItemDetail + "?ID=" + dt.Rows[i]["Pro_ID"] + "\">" + "购买" + "</a></li>");
                    SB.Append("<li class=\"oper2\"><a href=\"Collection.aspx?ID=" + dt.Rows[i]["Pro_ID"] + "\">" + "收藏" + "</a></li>");
                    SB.Append("<li class=\"oper3\"><a href=\"" + ItemDetail + "?ID=" + dt.Rows[i]["Pro_ID"] + "\">" + "比较" + "</a></li>");
                    SB.Append("</ul>" + "</td>" + "</tr>");
                    SB.Append("</tbody></table>");
                }
                SB.Append("</div>");
            }
            SB.Append("<dl class='tuanggoudi'>");
            // The bottom pager adds a Go() link and a Goto box prefilled with the clamped current
            // page, so the page script can read the number to jump to.
            SB.Append("<dd>共有记录<span>" + recordCount + "</span>条  当前是第<span>" + PageIndex + "</span>页  共有<span>" + PageCount + "</span>页  <a href=\"javascript:Up(" + PageIndex + ")\">上一页</a>  <a href=\"javascript:Down(" + PageIndex + ")\">下一页</a>  <a href=\"javascript:Go()\">跳至</a> <input type=\"text\" id=\"Goto\" name=\"Goto\" style=\"width:20px; height:12px\" value=\"" + PageIndex + "\"></input></dd>");
            SB.Append("</dl>");
            return SB.ToString();
        }
        #endregion

        #region 团购详情中获取图片列表
        /// <summary>
        /// 团购详情中获取图片列表
        /// </summary>
        public static string GetProPicList(int proid)
        {
            // A numeric ID query parameter overrides the proid argument. For example ?ID=15 with
            // proid 3 loads product 15, and a missing or non-numeric ID falls back to 3. The same
            // choice is made twice, once for the product lookup and once for iProductID.
            string ProductID = HttpContext.Current.Request.Params["ID"];
            PelneLor.BLL.Product bllpro = new PelneLor.BLL.Product();
            List<PelneLor.Model.Product> mpro = bllpro.GetId(WebUtility.isNumeric(ProductID) ? Convert.ToInt32(ProductID) : proid);
            int iProductID = proid;
            if (WebUtility.isNumeric(ProductID))
            {
                iProductID = Convert.ToInt32(ProductID);
            }
            PelneLor.BLL.PelneLor_ProGallery PelneLor_ProGalley = new PelneLor.BLL.PelneLor_ProGallery();
            // The product ID is written as a quoted literal, and SQL Server converts it when
            // comparing with Pro_ID.
            string Qurstr = " Pro_ID='" + iProductID + "'";
            DataSet Ds = PelneLor_ProGalley.GetList(Qurstr);
            string defaultImg = "";
            string imgLsList = "";
            if (mpro.Count > 0)
            {
                // The main image is the product's Pro_MarkPic. When the product does not exist it
                // stays empty and the img tag gets an empty src.
                defaultImg = mpro[0].Pro_MarkPic;
            }
            foreach (DataRow dr in Ds.Tables[0].Rows)
            {
                // Gallery addresses are joined with commas and the trailing comma is trimmed. For
                // example "a.jpg,b.jpg," becomes "a.jpg,b.jpg". Trim also removes any leading
                // commas left by an empty first address.
                imgLsList += dr["ProG_ImageAddress"].ToString() + ",";
            }
            imgLsList = imgLsList.Trim(',');
            StringBuilder ImgHtml = new StringBuilder();
            // The data is handed to the page through element ids: tl starts at 0, imglist holds
            // the gallery list and defaultimg the main image. The albumnav list is written empty.
            ImgHtml.Append("<dl id=\"albumImg\"><dt><input type=\"hidden\" id=\"tl\" value=\"0\" />");
            ImgHtml.Append("<Input type=\"hidden\" id=\"imglist\" value=\"" + imgLsList + "\" />");
            ImgHtml.Append("<input type=\"hidden\" id=\"defaultimg\" value=\"" + defaultImg + "\" />");
            ImgHtml.Append("<Img src=\"" + defaultImg + "\" id=\"imgflat\" width=\"209\" height=\"168\" alt=\"待显示的图象\" /></dt>");
            ImgHtml.Append("<dd><dl id=\"albumnav\"></dl></dd></dl>");
            return ImgHtml.ToString();
        }
        #endregion

        #region 团购详情中获取商品信息
        /// <summary>
        /// 团购详情中获取商品信息
        /// </summary>
        public static string GetProInfoList(int proid)
        {
            // The product ID is chosen as in GetProPicList: a numeric ID query parameter,
            // otherwise the proid argument.
            string ProductID = HttpContext.Current.Request.Params["ID"];
            int iProductID = proid;
            if (WebUtility.isNumeric(ProductID))
            {
                iProductID = Convert.ToInt32(ProductID);
            }
            PelneLor.BLL.Product bmpro = new PelneLor.BLL.Product();
            PelneLor.BLL.Pro_intePurchase bmproin = new PelneLor.BLL.Pro_intePurchase();
            string strwhere = "Pro_ID='" + iProductID + "'";
            List<PelneLor.Model.Pro_intePurchase> mproin = bmproin.GetList(strwhere);
            List<PelneLor.Model.Product> mpro = bmpro.GetId(iProductID);
            StringBuilder strhtml = new StringBuilder();
            // Both the product and its group-purchase record must exist. Otherwise the method
            // returns an empty string and no price block is shown.
            if (mpro.Count > 0 && mproin.Count > 0)
            {
                string strgmsn = mproin[0].Pur_LargessIntegral.ToString();
                string strgmjg = mproin[0].Pur_ladderPrice;
                string[] pljgs = strgmjg.Split(',');
                float iProductMarketPrice = 0;
                // The group price is the first ladder price, or 0 when it is missing or
                // non-numeric.
                if (pljgs.Length > 0 && WebUtility.isNumeric(pljgs[0]))
                {
                    iProductMarketPrice = Convert.ToSingle(pljgs[0]);
                }
                strhtml.Append("<li class='content-le1-3-1'><span style='text-decoration:;color:#666'>商品编号：" + mpro[0].Pro_NO + "</span></li>");
                strhtml.Append("<li class=\"content-le1-3-1\">市场售价：<span style=\" text-decoration:line-through;\">￥" + Convert.ToSingle(mpro[0].Pro_MarketPrice).ToString("f2") + "</span></li>");
                strhtml.Append("<li class=\"content-le1-3-1\">团购售价：<span style=\"font-weight:700; color:#F00\">￥" + iProductMarketPrice.ToString("f2") + "</span></li>");
                // The saving is the market price minus the group price. For example 120 - 88.5
                // shows 31.50. A zero group price makes the saving equal the full market price,
                // and a group price above the market price gives a negative figure.
                strhtml.Append("<li class=\"content-le1-3-1\">为您节省：￥" + (Convert.ToSingle(mpro[0].Pro_MarketPrice) - iProductMarketPrice).ToString("f2") + "</li>");
                // {$brand$} is written as literal text for a later pass. The group and
                // create-group links carry iProductID as proid.
                strhtml.Append("<li class=\"content-le1-3-1\">商品品牌：{$brand$}</li>");
                strhtml.Append("<li class=\"content-le1-3-1\">销售累计：" + mpro[0].Pro_SaleNum.ToString() + "</li>");
                strhtml.Append("<li class=\"content-le1-3-1\"><span style=\"color:#333; font-size:12px;\">每购买一件赠送" + strgmsn + "个积分！</span></li>");
                strhtml.Append("<li class=\"content-le1-3-1\"><span style=\"color:#333; font-size:12px;\">（XXX个积分=XX元）</span></li>");
                strhtml.Append("<li class=\"content-le1-3-2\">");
                strhtml.Append("<a href=\"GroupBuy/groupBuylist.aspx?proid=" + iProductID + "\"><img src=\"[$WebUrl$][$DummyList$][$WebSkins$]/images/rindG.gif\" border=\"0\" ></a>&nbsp;&nbsp;");
                strhtml.Append("<a href=\"GroupBuy/CreateGroup.aspx?proid=" + iProductID + "&proname=" + mpro[0].Pro_Name + "\"><img src=\"[$WebUrl$][$DummyList$][$WebSkins$]/images/rindZ.gif\" border=\"0\"></a>&nbsp;&nbsp;");
                strhtml.Append("<a href=\"#\"><img src=\"[$WebUrl$][$DummyList$][$WebSkins$]/images/button_sC.gif\" border=\"0\"></a></li>");
            }
            return strhtml.ToString();
        }
        #endregion

        #region 团购详情中获取店铺信息
        /// <summary>
        /// 团购详情中获取店铺信息
        /// </summary>
        public static string GetProShopeInfo(int proid)
        {
            string ProductID = HttpContext.Current.Request.Params["ID"];
            int iProductID = proid;
            if (WebUtility.isNumeric(ProductID))
            {
                iProductID = Convert.ToInt32(ProductID);
            }
            PelneLor.BLL.Product bmpro = new PelneLor.BLL.Product();
            PelneLor.BLL.PelneLor_Shop bllshop = new PelneLor.BLL.PelneLor_Shop();
            PelneLor.Model.Product mpro = bmpro.GetIdModel(iProductID);
            if (mpro.Pro_PutoutTypeId == 1)
            {
                int shopUserID = mpro.Pro_PutoutID.Value;
                List<PelneLor.Model.PelneLor_Shop> shopList = bllshop.GetListByColumn("UID", shopUserID);
            }
            return "";
        }
        #endregion

        #region 检查团购发起状态
        /// <summary>
        /// 检查团购发起状态
        /// </summary>
        /// <param name="model"></param>
        private static void CheckState(PelneLor.Model.PelneLor_GroupBuy1 model)
        {
            DateTime NowS = DateTime.Now;
            DateTime AT1 = Convert.ToDateTime(model.ActivityTime1);
            DateTime AT2 = Convert.ToDateTime(model.ActivityTime2);
            DateTime CreateT = Convert.ToDateTime(model.CreateTime);
            PelneLor.BLL.PelneLor_GroupBuy1 bllgb1 = new BLL.PelneLor_GroupBuy1();
            // The state is updated by comparing the current time with the two activity times.
            // Before ActivityTime1 writes 2, before ActivityTime2 writes 3, and anything later
            // writes 4, which matches the three branch comments.
            string where = " id='" + model.Id + "'";
            if (DateTime.Now.Ticks < AT1.Ticks)//活动开始之前
            {
                bllgb1.UpdateState(where, true, 2);
            }
            else if (DateTime.Now.Ticks < AT2.Ticks)//正在活动中
            {
                bllgb1.UpdateState(where, true, 3);
            }
            else
            {
                bllgb1.UpdateState(where, true, 4);
            }
        }
        #endregion

        #region 团购详情中相关发起人
        /// <summary>
        /// 团购详情中相关发起人
        /// </summary>
        public static string GetGroupBuys()
        {
            // A missing or non-numeric proID parameter becomes 0, so the query then looks for
            // ProID '0'.
            int SalesPromotionID = WebUtility.isNumeric(HttpContext.Current.Request["proID"]) ? Convert.ToInt32(HttpContext.Current.Request["proID"]) : 0;
            BLL.PelneLor_GroupBuy1 bll = new BLL.PelneLor_GroupBuy1();
            string sqlStr = string.Empty;
            sqlStr = "ProID='" + SalesPromotionID + "'";
            StringBuilder sb = new StringBuilder();
            List<PelneLor.Model.PelneLor_GroupBuy1> list = bll.GetList(sqlStr);

            string A1 = string.Empty;
            bool IsEnd = false;
            foreach (PelneLor.Model.PelneLor_GroupBuy1 model in list)
            {
                // CheckState writes each activity's state to the database on every render. The
                // label below repeats the same time comparisons but reads DateTime.Now again, so
                // right at a boundary the stored state and the shown label can differ.
                CheckState(model);
                if (DateTime.Now.Ticks < Convert.ToDateTime(model.ActivityTime1).Ticks)//活动开始之前
                {
                    A1 = "马上到来";
                }
                else if (DateTime.Now.Ticks < Convert.ToDateTime(model.ActivityTime2).Ticks)//正在活动中
                {
                    A1 = "正在招集";
                }
                else
                {
                    IsEnd = true;
                    A1 = "已结束";
                }
                sb.Append("<div class=\"list3\">");
                // The title is HTML-encoded in the alt attribute, while the name line prints
                // TitleStr as stored.
                sb.Append("<ul class=\"one1\"><img src=\"[$WebUrl$][$DummyList$]" + model.PicUrl + "\" style='width:140px;height:140px;' alt=\"" + HttpUtility.HtmlEncode(model.TitleStr) + "\"></ul>");
                sb.Append("<ul class=\"two1\">");//图片、名称、简介
                sb.Append("<li><span style=\"font-size:14px;\">活动名称：" + model.TitleStr + "</span><span>活动编号：" + model.Id + "</span></li>");
                // The description is decoded first and then encoded, so text already stored as
                // entities is not encoded twice. For example "&lt;b&gt;" decodes to "<b>" and
                // encodes back to "&lt;b&gt;", which shows <b> as text.
                sb.Append("<li style=\"line-height:1.5;\">活动简介：" + HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Server.HtmlDecode(model.DescribeStr)) + "</li></ul>");
                sb.Append("<ul class=\"three1\">");
                sb.Append("<li>网友状态：" + A1 + "</li>");
                sb.Append("<li><a href=\"#\">活动详情</a></li>");
                sb.Append("<li>以报人数：" + model.ActiviPers + "人</li>");
                // An ended activity shows the join item as plain text with no link. Otherwise it
                // links to applicationGroup.aspx with the activity ID and shows the end time in
                // the title tooltip.
                if (IsEnd)
                {
                    sb.Append("<li title='报名已经结束'>报名加入</li></ul></div>\n");
                }
                else
                {
                    sb.Append("<li><a href=\"applicationGroup.aspx?gID=" + model.Id + "\" title='报名结束时间:" + Convert.ToDateTime(model.ActivityTime2).ToString("yyyy-MM-dd hh:mm:ss") + "'>报名加入</a></li></ul></div>\n");
                }
                // IsEnd is only set in the ended branch, so resetting it here keeps one ended
                // activity from disabling the join link of the next one.
                IsEnd = false;
            }
            return sb.ToString();
        }
        #endregion

        #region 活动列表id
        /// <summary>
        /// 活动列表id
        /// </summary>
        public static string GetProInfo()
        {
            int proID = 0;
            string proName = string.Empty;
            // A non-numeric proID becomes 0, and a missing proName becomes an empty string.
            proID = WebUtility.isNumeric(HttpContext.Current.Request.Params["proID"]) ? Convert.ToInt32(HttpContext.Current.Request.Params["proID"]) : 0;
            proName = string.IsNullOrEmpty(HttpContext.Current.Request.Params["proName"]) ? "" : HttpContext.Current.Request.Params["proName"];
            StringBuilder sb = new StringBuilder();
            sb.Append("<input type='hidden' id='proid' name='proid' value='" + proID + "'/>");
            // The name is encoded once and used both in the double-quoted hidden value and as the
            // visible text that follows it.
            string proNameHtml = HttpUtility.HtmlEncode(proName);
            sb.Append("<input type='hidden' id='proname' name='proname' value=\"" + proNameHtml + "\"/>");
            sb.Append(proNameHtml);
            return sb.ToString();
        }
        #endregion
        #endregion 团购（抢购）类

        #region 获取商品点评信息列表
        #region 功能：获取商品评论列表
        /// <summary>
        /// 功能：获取商品评论列表，通过这个方法获取相应的商品评论的相关信息
        /// 注意事项：1、这个方法主要用在前台页面中，需要在页面中定义相关的div样式。
        ///           2、可以直接的方法使用在对应的商品点评列表页面中,不需要为方法传参数
        /// </summary>
        public static string PelneLor_feedbackList()
        {
            //获取此编号的id
            string id = HttpContext.Current.Request.QueryString["CmtID"];
            // Convert.ToInt32 turns a missing CmtID into 0 and throws FormatException for
            // non-numeric text, so only an integer is placed in the SQL. Comments on that item
            // come back newest first, ordered by Cmt_ID.
            string sqlStr = "select Cmt_ID,Cmt_Type,Cmt_UserName,Cmt_IsRegUser,Cmt_Email,Cmt_ContentUserQQ,Cmt_ContentUserMSN,Cmt_Score,Cmt_Content,Cmt_Tag,Cmt_ContentList,Cmt_ContentTime,Cmt_Revert,Cmt_CommentedID,Cmt_RevertName,Cmt_RevertTime,Cmt_StandNum,Cmt_OpposeNum,Cmt_flower,Cmt_egg,Cmt_AuditingState,Cmt_IP,Cmt_Title,Cmt_Response from PelneLor_comment where Cmt_CommentedID=" + Convert.ToInt32(id) + " order by Cmt_ID desc";
            DataSet ds = PelneLor.SQLServerDAL.SqlHelper.ExecuteDataSet(PelneLor.SQLServerDAL.Configuration.ConnectionString, CommandType.Text, sqlStr);
            // With no rows, only the noneOfComment message is returned and none of the table
            // markup is written.
            if (ds.Tables[0].Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<table class=\"commentListTableClass\">\n");
                sb.Append("<tr>\n");
                sb.Append("<td class=\"commentListComtentTD\">\n");
                sb.Append("<table class=\"commentListComtentTable\">\n<tr>\n");
                //循环获取评论相关信息
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    sb.Append("<tr>");
                    // Each row calls PelneLor_userHeadImg, which runs one more scalar query for
                    // every registered commenter on the page.
                    sb.Append("<td class=\"backUserHeadTd\"><img class=\"backUserHeadImg\" src=\"" + PelneLor_userHeadImg(Convert.ToInt32(dr["Cmt_IsRegUser"]), Convert.ToString(dr["Cmt_UserName"])) + "\" alt=\"" + HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_UserName"])) + "\" ></img>");
                    sb.Append("</td>");
                    sb.Append("<td class=\"commentMainTable\">");
                    sb.Append("<table class=\"commentInfoTable\">");
                    sb.Append("<tr>");
                    sb.Append("<td class=\"commentInfoBookTD\">");
                    // The content is encoded before newlines become <br />. Doing it in the other
                    // order would encode the break tags into visible text.
                    sb.Append(HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_Content"])).Replace("\n", "<br />"));//内容
                    sb.Append("</td>");
                    sb.Append("</tr>");
                    sb.Append("<tr>");
                    sb.Append("<td class=\"commentOperateTD\">");
                    //定制的支持按钮
                    sb.Append("<div class=\"commentStand\" id=\"stand" + dr["Cmt_ID"] + "\" onClick=\"operateComment('stand'," + dr["Cmt_ID"] + "," + dr["Cmt_StandNum"] + ")\">支持[" + dr["Cmt_StandNum"] + "]</div>");
                    //定制的反对按钮
                    sb.Append("<div class=\"commentOppose\" id=\"oppose" + dr["Cmt_ID"] + "\" onClick=\"operateComment('oppose'," + dr["Cmt_ID"] + "," + dr["Cmt_OpposeNum"] + ")\">反对[" + dr["Cmt_OpposeNum"] + "]</div>");
                    //定制的献花按钮
                    sb.Append("<div class=\"commentFlower\" id=\"flower" + dr["Cmt_ID"] + "\" onClick=\"operateComment('flower'," + dr["Cmt_ID"] + "," + dr["Cmt_flower"] + ")\"><img src=\"images/flower.gif\" alt=\"鲜花\" />鲜花[" + dr["Cmt_flower"] + "]</div>");
                    sb.Append("<span class=\"commentTime\">[" + dr["Cmt_ContentTime"] + "]</span>");
                    sb.Append("</td>");
                    sb.Append("</tr>");
                    sb.Append("</table>");
                    sb.Append("</td>");
                    sb.Append("</tr>");
                }
                sb.Append("</table>");
                sb.Append("</td></tr></table>\n");
                sb.Append("</table>");
                return sb.ToString();
            }
            else
            {
                return "<div class=\"noneOfComment\">暂无回应或者回应信息已经被删除！</div>";
            }
        }
        #endregion
        #region 功能：获取用户的头像或默认头像
        /// <summary>
        /// 描述：获取用户的头像或默认游客头像
        /// 注册说明：1、先判断是不是注册用户，0游客，1注册会员
        ///           2、如果是会员则当前查找，如果不是则返回游客默认头像
        /// 参数注释：isReg ：评论者是不是注册会员
        ///           userName：评论者的用户名则是游客则输入“”
        /// </summary>
        public static string PelneLor_userHeadImg(int isReg, string userName)
        {
            //判断是不是会员，如果不是则返回游客头像
            if (isReg == 0)
            {
                // A value of 0 means a guest and returns the shared guest image without any query.
                // Every other value is treated as a registered member.
                return "YXUploadFile/YXMemberManage/vistor.gif";
            }
            else
            {
                // Any exception inside the try block, whether a failed connection or a subquery
                // that finds more than one user with that name, falls back to the guest image.
                try
                {
                    string sqlStr = "select uPhotoAddr from PelneLor_MemberInfo where UID=(select UID from PelneLor_UserCommon where UserName='" + EscapeSql(userName) + "')";
                    // Convert.ToString turns a null or DBNull result into an empty string. A
                    // member with no photo row therefore gets just the folder path
                    // "YXUploadFile/YXMemberManage/" as the image source.
                    string photoAddr = Convert.ToString(PelneLor.SQLServerDAL.SqlHelper.ExecuteScalar(PelneLor.SQLServerDAL.Configuration.ConnectionString, CommandType.Text, sqlStr));
                    return "YXUploadFile/YXMemberManage/" + photoAddr;
                }
                catch
                {
                    return "YXUploadFile/YXMemberManage/vistor.gif";
                }
            }
        }
        #endregion
        #region 功能：获取商品评论详情
        /// <summary>
        /// 功能：获取商品评论详情，通过这个方法获取相应的商品评论的详情并显示到页面
        /// 注意事项：1、这个方法主要用在前台页面中，需要在页面中定义相关的div样式。
        ///           2、这个方法的调用，通过传递游客的评论编号和对应的商品编号，判断产品是否存在和判断评论信息是否已经
        ///              得到审核
        ///           3、如果参数错误或是评论信息或商品信息不存在则返回错误提示信息
        /// </summary>
        public static string PelneLor_proCommentInfo()
        {
            //获取对应的现实商品编号
            int proID = int.Parse(HttpContext.Current.Request.QueryString["ID"]);
            //获取某个商品的对应的评论信息的编号
            int cmtID = int.Parse(HttpContext.Current.Request.QueryString["cmtID"]);
            // Both query-string values go through int.Parse above, so a missing or non-numeric ID
            // or cmtID throws before any query runs. The trailing "1 PersistStatus" adds a
            // constant column to every row.
            string columnStr = "Cmt_ID,Cmt_Type,Cmt_UserName,Cmt_IsRegUser,Cmt_Email,Cmt_ContentUserQQ,Cmt_ContentUserMSN,Cmt_Score,Cmt_Content,Cmt_Tag,Cmt_ContentList,Cmt_ContentTime,Cmt_Revert,Cmt_CommentedID,Cmt_RevertName,Cmt_RevertTime,Cmt_StandNum,Cmt_OpposeNum,Cmt_flower,Cmt_egg,Cmt_AuditingState,Cmt_IP,Cmt_Title,Cmt_Response, 1 PersistStatus";
            // Only a comment with Cmt_AuditingState=1 and that exact Cmt_ID is returned, so an
            // unaudited or missing comment gives an empty table.
            string sqlStr = "select " + columnStr + " from PelneLor_Comment where Cmt_AuditingState=1 and Cmt_ID=" + cmtID;
            DataSet ds = new DataSet();
            SqlConnection con = new SqlConnection(PelneLor.SQLServerDAL.Configuration.ConnectionString);
            SqlDataAdapter dap = new SqlDataAdapter(sqlStr, con);
            // SqlDataAdapter.Fill opens the closed connection and closes it again itself. Naming
            // the table proCommentTable makes Tables[0] and Tables["proCommentTable"] the same
            // table.
            dap.Fill(ds, "proCommentTable");
            int rowCount = 0;
            StringBuilder sb = new StringBuilder();
            // These opening tags are written even when no row is found, so the result is then only
            // the opening tags.
            sb.Append("<table class=\"commentListComtentTable\">\n<tr>\n");
            string[] tag;
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables["proCommentTable"].Rows[0];
                sb.Append("<tr>");
                sb.Append("<td class=\"commentUserHeadTd\"><img class=\"commentUserHeadImg\" src=\"" + PelneLor_userHeadImg(Convert.ToInt32(dr["Cmt_IsRegUser"]), Convert.ToString(dr["Cmt_UserName"])) + "\" alt=\"" + HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_UserName"])) + "\" ></img>");
                sb.Append("</td>");
                sb.Append("<td class=\"commentMainTable\">");
                sb.Append("<table class=\"commentInfoTable\">");
                //标题
                sb.Append("<tr>");
                sb.Append("<td class=\"commentInfoTitleTD\">");
                sb.Append("<a href=\"back.aspx?ID=" + dr["Cmt_commentedID"] + "&cmtID=" + dr["Cmt_ID"] + "\">" + HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_Title"])) + "</a>");
                sb.Append("</td>");
                sb.Append("</tr>");
                //内容
                sb.Append("<tr>");
                sb.Append("<td class=\"commentInfoBookTD\">");
                sb.Append(HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_Content"])).Replace("\n", "<br />"));
                sb.Append("</td>");
                sb.Append("</tr>");
                //内容
                sb.Append("<tr>");
                sb.Append("<td class=\"commentInfoContentTD\">");
                sb.Append("定制的评论数据");
                sb.Append("</td>");
                sb.Append("</tr>");
                //标签
                sb.Append("<tr>");
                sb.Append("<td  align=\"left\" class=\"commentInfoTagTD\">商品标签：");
                // A comment with no tags gives an empty string, which Split turns into one empty
                // item, so one empty tag link is still written.
                tag = Convert.ToString(dr["Cmt_Tag"]).Split(',');//评论标签拆解
                foreach (string tagStr in tag)
                {
                    // The tag is URL-encoded inside the tagPro.aspx link and shown as stored for
                    // the link text.
                    sb.Append("<span class=\"commentInfoTagSpan\" align=\"left\"><a href=\"tagPro.aspx?tag=" + HttpContext.Current.Server.UrlEncode(tagStr) + "\" target=\"_blank\">" + tagStr + "</a></span>");
                }
                sb.Append("</td>");
                sb.Append("</tr>");
                //支持反对
                sb.Append("<tr>");
                sb.Append("<td class=\"commentOperateTD\">");
                //定制的支持按钮
                sb.Append("<div class=\"commentStand\" id=\"stand" + dr["Cmt_ID"] + "\" onClick=\"operateComment('stand'," + dr["Cmt_ID"] + "," + dr["Cmt_StandNum"] + ")\">支持[" + dr["Cmt_StandNum"] + "]</div>");
                //定制的反对按钮
                sb.Append("<div class=\"commentOppose\" id=\"oppose" + dr["Cmt_ID"] + "\" onClick=\"operateComment('oppose'," + dr["Cmt_ID"] + "," + dr["Cmt_OpposeNum"] + ")\">反对[" + dr["Cmt_OpposeNum"] + "]</div>");
                //定制的鲜花按钮
                sb.Append("<div class=\"commentFlower\" id=\"flower" + dr["Cmt_ID"] + "\" onClick=\"operateComment('flower'," + dr["Cmt_ID"] + "," + dr["Cmt_flower"] + ")\"><img src=\"images/flower.gif\" alt=\"鲜花\" />鲜花[" + dr["Cmt_flower"] + "]</div>");
                sb.Append("<span class=\"commentTime\">[" + dr["Cmt_ContentTime"] + "]</span>");
                sb.Append("</td>");
                sb.Append("</tr>");
                sb.Append("</table>");
                sb.Append("</td>");
                sb.Append("</tr>");
                rowCount++;
                sb.Append("</table>");
            }
            return sb.ToString();
        }
        #endregion
        #region 功能：获取商品评论
        /// <summary>
        /// 功能：获取商品评论，通过这个方法获取相应的商品评论的相关信息
        /// 参数说明：1、Type表示获取商品对应的评论信息类型1为最新评论，2为最受欢迎评论、3为最受支持评论
        ///           3、其他数字则认为是最新评论
        ///           2、showNum表示切换的记录数
        /// 注意事项：1、这个方法主要用在前台页面中，需要在页面中定义相关的div样式。
        /// </summary>
        public static string PelneLor_Comment(int Type, int showNum)
        {
            // The column list is shared by all four queries, and the branches differ only in the
            // ORDER BY. Type 1 sorts by Cmt_ID, types 2 and any other value by Cmt_Response, and
            // type 3 by Cmt_flower. Every query keeps only audited comments with Cmt_Type=2.
            string columnStr = "Cmt_ID,Cmt_Type,Cmt_UserName,Cmt_IsRegUser,Cmt_Email,Cmt_ContentUserQQ,Cmt_ContentUserMSN,Cmt_Score,Cmt_Content,Cmt_Tag,Cmt_ContentList,Cmt_ContentTime,Cmt_Revert,Cmt_CommentedID,Cmt_RevertName,Cmt_RevertTime,Cmt_StandNum,Cmt_OpposeNum,Cmt_flower,Cmt_egg,Cmt_AuditingState,Cmt_IP,Cmt_Title,Cmt_Response, 1 PersistStatus";
            string sqlStr = "";
            //根据不同的类型获取相应的评论数据
            if (Type == 1)//最新评论信息列表
            {
                sqlStr = "select top " + showNum + columnStr + " from PelneLor_Comment where Cmt_AuditingState=1 and Cmt_Type=2 order by Cmt_ID desc";
            }
            else if (Type == 2)//最受欢迎评论信息列表
            {
                sqlStr = "select top " + showNum + columnStr + " from PelneLor_Comment where Cmt_AuditingState=1 and Cmt_Type=2 order by Cmt_Response desc";
            }
            else if (Type == 3)//最受支持评论信息列表
            {
                sqlStr = "select top " + showNum + columnStr + " from PelneLor_Comment where Cmt_AuditingState=1 and Cmt_Type=2 order by Cmt_flower desc";
            }
            else
            {
                // Any Type other than 1, 2 or 3 sorts the same way as Type 2.
                sqlStr = "select top " + showNum + columnStr + " from PelneLor_Comment where Cmt_AuditingState=1 and Cmt_Type=2 order by Cmt_Response desc";
            }
            DataSet ds = new DataSet();
            SqlConnection con = new SqlConnection(PelneLor.SQLServerDAL.Configuration.ConnectionString);
            SqlDataAdapter dap = new SqlDataAdapter(sqlStr, con);
            dap.Fill(ds, "proCommentTable");
            int rowCount = 0;
            StringBuilder sb = new StringBuilder();
            // Type 2 gets the compact list of avatar, title and time. Every other value, including
            // the ones sorted like Type 2, gets full cards. For example Type 5 is ordered by
            // responses but rendered like Type 1.
            if (Type != 2)
            {
                sb.Append("<table class=\"excellentTable\">\n");
                sb.Append("<tr>\n");
                sb.Append("<td class=\"commentListComtentTD\">\n");
                sb.Append("<table class=\"commentListComtentTable\">\n<tr>\n");
                //循环获取评论相关信息
                if (ds.Tables["proCommentTable"].Rows.Count > 0)
                {
                    string[] tag;
                    foreach (DataRow dr in ds.Tables["proCommentTable"].Rows)
                    {
                        sb.Append("<tr class=\"fullTR\">");
                        sb.Append("<td class=\"commentUserHeadTd\"><img class=\"commentUserHeadImg\" src=\"" + PelneLor_userHeadImg(Convert.ToInt32(dr["Cmt_IsRegUser"]), Convert.ToString(dr["Cmt_UserName"])) + "\" alt=\"" + HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_UserName"])) + "\" ></img>");
                        sb.Append("</td>");
                        sb.Append("<td class=\"commentMainTable\">");
                        sb.Append("<table class=\"commentInfoTable\">");
                        sb.Append("<tr>");
                        sb.Append("<td class=\"commentInfoTitleTD\">");
                        sb.Append("<a href=\"back.aspx?ID=" + dr["Cmt_commentedID"] + "&cmtID=" + dr["Cmt_ID"] + "\">" + HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_Title"])) + "</a>");
                        sb.Append("</td>");
                        sb.Append("</tr>");
                        sb.Append("<tr>");
                        sb.Append("<td class=\"commentInfoBookTD\">");
                        sb.Append(HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_Content"])).Replace("\n", "<br />"));//内容
                        sb.Append("</td>");
                        sb.Append("</tr>");
                        sb.Append("<tr>");
                        sb.Append("<td class=\"commentInfoContentTD\">");
                        sb.Append("定制的评论数据");//定制的评论内容
                        sb.Append("</td>");
                        sb.Append("</tr>");
                        sb.Append("<tr>");
                        sb.Append("<td  align=\"left\" class=\"commentInfoTagTD\">商品标签：");
                        tag = Convert.ToString(dr["Cmt_Tag"]).Split(',');//评论标签拆解
                        foreach (string tagStr in tag)
                        {
                            sb.Append("<span class=\"commentInfoTagSpan\" align=\"left\"><a href=\"tagPro.aspx?tag=" + HttpContext.Current.Server.UrlEncode(tagStr) + "\" target=\"_blank\">" + tagStr + "</a></span>");
                        }
                        sb.Append("</td>");
                        sb.Append("</tr>");
                        sb.Append("<tr>");
                        sb.Append("<td class=\"commentOperateTD\">");
                        //定制的支持按钮
                        sb.Append("<div class=\"commentStand\" id=\"stand" + dr["Cmt_ID"] + "\" onClick=\"operateComment('stand'," + dr["Cmt_ID"] + "," + dr["Cmt_StandNum"] + ")\">支持[<span class=\"standCount\">" + dr["Cmt_StandNum"] + "</span>]</div>");
                        //定制的反对按钮
                        sb.Append("<div class=\"commentOppose\" id=\"oppose" + dr["Cmt_ID"] + "\" onClick=\"operateComment('oppose'," + dr["Cmt_ID"] + "," + dr["Cmt_OpposeNum"] + ")\">反对[<span class=\"opposeCount\">" + dr["Cmt_OpposeNum"] + "</span>]</div>");
                        //定制的回应按钮
                        sb.Append("<div class=\"commentBack\" id=\"back" + dr["Cmt_ID"] + "\"><a href=\"back.aspx?cmtID=" + dr["Cmt_ID"] + "&ID=" + dr["Cmt_CommentedID"] + "\"  target=\"_blank\">回应[<span class=\"backCount\">" + dr["Cmt_Response"] + "</span>]</a></div>");
                        //定制的鲜花按钮
                        sb.Append("<div class=\"commentFlower\" id=\"flower" + dr["Cmt_ID"] + "\" onClick=\"operateComment('flower'," + dr["Cmt_ID"] + "," + dr["Cmt_flower"] + ")\"><img src=\"images/flower.gif\" alt=\"鲜花\" />鲜花[<span class=\"flowerCount\">" + dr["Cmt_flower"] + "</span>]</div>");
                        sb.Append("<span class=\"commentTime\">[" + dr["Cmt_ContentTime"] + "]</span>");
                        sb.Append("</td>");
                        sb.Append("</tr>");
                        sb.Append("</table>");
                        sb.Append("</td>");
                        sb.Append("</tr>");
                        rowCount++;
                    }
                }
                else
                {
                    // This branch runs only when the query returned no rows, and rowCount is still
                    // 0 there, so the empty-result message and back link are always written here.
                    if (rowCount == 0)
                    {
                        sb.Append("<br /><span class=\"noneOfcomment\">暂无相关评论或者评论信息已经被删除！</span>&nbsp;&nbsp;<span class=\"noneOfResultReturn\"><a href='#' onclick='javascript:history.back(-1)'>点击此处返回</a></span><br />");
                    }
                }
                sb.Append("</td></tr></table>\n");
                sb.Append("</table>");
                return sb.ToString();
            }
            else
            {
                sb.Append("<table class=\"\">");
                // In the compact Type 2 list, no rows give an empty table with no message.
                foreach (DataRow dr in ds.Tables["proCommentTable"].Rows)
                {
                    sb.Append("<tr>");
                    sb.Append("<td class=\"excellentUserHeadTd\"><img class=\"excellentUserHeadImg\" src=\"" + PelneLor_userHeadImg(Convert.ToInt32(dr["Cmt_IsRegUser"]), Convert.ToString(dr["Cmt_UserName"])) + "\" alt=\"" + HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_UserName"])) + "\" ></img>");
                    sb.Append("</td>");
                    sb.Append("<td class=\"excellentInfoTitleTD\">");
                    sb.Append("<a href=\"back.aspx?ID=" + dr["Cmt_commentedID"] + "&cmtID=" + dr["Cmt_ID"] + "\">" + HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_Title"])) + "</a>");//标题
                    sb.Append("<br />");
                    sb.Append(dr["Cmt_ContentTime"]);
                    sb.Append("</td>");
                    sb.Append("</tr>");
                    rowCount++;
                }
                sb.Append("</table>");
                return sb.ToString();
            }
        }
        #endregion
        #region 功能：获取商品评论排列
        /// <summary>
        /// 功能：获取商品评论的排列排行榜，通过这个方法获取相应的商品评论的排列顺序
        /// 参数说明：1、commentType表示评论类型0为最新评论，1为热门点评
        ///           2、showNum表示显示记录数
        ///           3、titleNum表示显示标题长度
        /// 注意事项：1、这个方法主要用在前台页面中，需要在页面中定义相关的div样式。
        ///           2、通过参数的标题显示长度来控制标题显示的长度
        /// </summary>
        public static string PelneLor_commentOrder(int commentType, int showNum, int titleNum)
        {
            //SQL语句控制相应的点评列表的相关排序
            string sqlStr = "select top " + showNum + " Cmt_ID,Cmt_CommentedID,Cmt_Title from PelneLor_comment where Cmt_AuditingState=1 order by Cmt_Response desc";
            // Type 1 ranks by flowers, and any other value by response count. Neither query
            // filters by Cmt_Type, so all audited comments compete.
            if (commentType == 1)
            {
                sqlStr = "select top " + showNum + " Cmt_ID,Cmt_CommentedID,Cmt_Title from PelneLor_comment where Cmt_AuditingState=1 order by Cmt_flower desc";
            }
            DataSet ds = PelneLor.SQLServerDAL.SqlHelper.ExecuteDataSet(PelneLor.SQLServerDAL.Configuration.ConnectionString, CommandType.Text, sqlStr);
            if (ds.Tables[0].Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                DataTable dt = ds.Tables[0];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    //显示每个商品意见的列表顺序
                    sb.Append("&nbsp;<a href=\"back.aspx?cmtID=" + dt.Rows[i]["Cmt_ID"] + "&ID=" + dt.Rows[i]["Cmt_CommentedID"] + "\"" + " title=\"" + HttpUtility.HtmlEncode(Convert.ToString(dt.Rows[i]["Cmt_Title"]).Replace("\"", "")) + "\">" + HttpUtility.HtmlEncode(subString(Convert.ToString(dt.Rows[i]["Cmt_Title"]), titleNum)) + "</a>&nbsp;");
                }
                return sb.ToString();
            }
            else
            {
                // An empty result returns a message chosen by type: the hot-review text for 1, the
                // ranking text for anything else.
                if (commentType == 1)
                {
                    return "暂无热门点评";//点评很受欢迎时的热点评论显示
                }
                else
                {
                    return "暂无点评排行";//普通显示点评排列
                }
            }
        }
        #endregion
        #region 功能：获取商品平论分页列表
        /// <summary>
        /// 功能：获取商品评论分页列表，通过这个方法获取相应的商品评论的排列分页信息列表
        /// 参数说明：1、perPageNum显示的页面数
        ///           2、commentType表示评论类型0为最新评论，1为热门点评
        /// 注意事项：1、这个方法主要用在前台页面中，需要在页面中定义相关的div样式。
        ///           2、通过参数的标题显示长度来控制标题显示的长度
        /// </summary>
        public static string PelneLor_proNewComment(int perPageNum, int commentType)
        {
            //判断是第几页，然后根据显示的条数计算
            int startPage = 0;
            // startPage is a zero-based row offset, not a page number. With 10 per page the third
            // page is startPage 20. Convert.ToInt32 throws on non-numeric input.
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["startPage"]))
            {
                startPage = Convert.ToInt32(HttpContext.Current.Request["startPage"]);
            }
            string columnStr = "Cmt_ID,Cmt_Type,Cmt_UserName,Cmt_IsRegUser,Cmt_Email,Cmt_ContentUserQQ,Cmt_ContentUserMSN,Cmt_Score,Cmt_Content,Cmt_Tag,Cmt_ContentList,Cmt_ContentTime,Cmt_Revert,Cmt_CommentedID,Cmt_RevertName,Cmt_RevertTime,Cmt_StandNum,Cmt_OpposeNum,Cmt_flower,Cmt_egg,Cmt_AuditingState,Cmt_IP,Cmt_Title,Cmt_Response, 1 PersistStatus";
            string sqlStr = "";
            //根据不同的类型获取相应的评论数据
            if (commentType == 1)//最新评论信息列表
            {
                // Type 1 reads every matching row. The other types use TOP startPage+perPageNum,
                // just enough rows to reach the requested slice. For example offset 20 with 10 per
                // page gives top 30.
                sqlStr = "select " + columnStr + " from PelneLor_Comment where Cmt_AuditingState=1 " + " and Cmt_Type=2";
            }
            else if (commentType == 2)//最热门的评论信息
            {
                sqlStr = "select top " + (startPage + perPageNum).ToString() + " " + columnStr + " from PelneLor_Comment where Cmt_AuditingState=1 " + " and Cmt_Type=2";
            }
            else//普通分页数据
            {
                sqlStr = "select top " + (startPage + perPageNum).ToString() + " " + columnStr + " from PelneLor_Comment where Cmt_AuditingState=1 " + " and Cmt_Type=2";
            }
            // The count query is made by swapping the column list for count(...) before any ORDER
            // BY is added, since ordering by a plain column beside an aggregate is rejected. A TOP
            // left in it does not cap the total, because the aggregate returns a single row.
            string countSqlStr = sqlStr.Replace(columnStr, "count(Cmt_CommentedID)");
            if (commentType == 1)
            {
                sqlStr += " " + " order by Cmt_ID desc";
            }
            else if (commentType == 2)
            {
                sqlStr += " " + " order by Cmt_Response desc";
            }
            else
            {
                sqlStr += " " + "  order by Cmt_flower desc";
            }
            // rowCount is the total number of matching comments and drives the pager, not the
            // number of rows shown.
            int rowCount = Convert.ToInt32(PelneLor.SQLServerDAL.SqlHelper.ExecuteScalar(PelneLor.SQLServerDAL.Configuration.ConnectionString, CommandType.Text, countSqlStr));
            DataSet ds = new DataSet();
            SqlConnection con = new SqlConnection(PelneLor.SQLServerDAL.Configuration.ConnectionString);
            SqlDataAdapter dap = new SqlDataAdapter(sqlStr, con);
            // This Fill overload skips the first startPage rows on the client and keeps at most
            // perPageNum. For example offset 20 with 10 per page keeps rows 21 to 30 of the TOP 30
            // result.
            dap.Fill(ds, startPage, perPageNum, "proCommentTable");
            int i = 0;
            StringBuilder sb = new StringBuilder();
            sb.Append("<table class=\"commentListTableClass\">\n");
            sb.Append("<tr>\n");
            sb.Append("<td class=\"commentListComtentTD\">\n");
            sb.Append("<table class=\"commentListComtentTable\">\n<tr>\n");
            string[] tag;
            //循环获取评论相关信息
            foreach (DataRow dr in ds.Tables["proCommentTable"].Rows)
            {
                sb.Append("<tr  class=\"fullTR\">");
                sb.Append("<td class=\"commentUserHeadTd\"><img class=\"commentUserHeadImg\" src=\"" + PelneLor_userHeadImg(Convert.ToInt32(dr["Cmt_IsRegUser"]), Convert.ToString(dr["Cmt_UserName"])) + "\" alt=\"" + HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_UserName"])) + "\" ></img>");
                sb.Append("</td>");
                sb.Append("<td class=\"commentMainTable\">");
                sb.Append("<table class=\"commentInfoTable\">");
                //标题
                sb.Append("<tr>");
                sb.Append("<td class=\"commentInfoTitleTD\">");
                sb.Append("<a href=\"back.aspx?ID=" + dr["Cmt_commentedID"] + "&cmtID=" + dr["Cmt_ID"] + "\">" + HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_Title"])) + "</a>");
                sb.Append("</td>");
                sb.Append("</tr>");
                //内容
                sb.Append("<tr>");
                sb.Append("<td class=\"commentInfoBookTD\">");
                sb.Append(HttpUtility.HtmlEncode(Convert.ToString(dr["Cmt_Content"])).Replace("\n", "<br />"));//内容
                sb.Append("</td>");
                sb.Append("</tr>");
                //定制的评论信息显示
                sb.Append("<tr>");
                sb.Append("<td class=\"commentInfoContentTD\">");
                sb.Append("定制的评论数据");//定制的评论内容
                sb.Append("</td>");
                sb.Append("</tr>");
                //标签
                sb.Append("<tr>");
                sb.Append("<td  align=\"left\" class=\"commentInfoTagTD\">商品标签：");
                tag = Convert.ToString(dr["Cmt_Tag"]).Split(',');//评论标签拆解
                foreach (string tagStr in tag)
                {
                    sb.Append("<span class=\"commentInfoTagSpan\" align=\"left\"><a href=\"tagPro.aspx?tag=" + HttpContext.Current.Server.UrlEncode(tagStr) + "\" target=\"_blank\">" + tagStr + "</a></span>");
                }
                sb.Append("</td>");
                sb.Append("</tr>");
                //功能操作按钮
                sb.Append("<tr>");
                sb.Append("<td class=\"commentOperateTD\">");
                //定制的支持按钮
                sb.Append("<div class=\"commentStand\" id=\"stand" + dr["Cmt_ID"] + "\" onClick=\"operateComment('stand'," + dr["Cmt_ID"] + "," + dr["Cmt_StandNum"] + ")\">支持[<span class=\"standCount\">" + dr["Cmt_StandNum"] + "</span>]</div>");
                //定制的反对按钮
                sb.Append("<div class=\"commentOppose\" id=\"oppose" + dr["Cmt_ID"] + "\" onClick=\"operateComment('oppose'," + dr["Cmt_ID"] + "," + dr["Cmt_OpposeNum"] + ")\">反对[<span class=\"opposeCount\">" + dr["Cmt_OpposeNum"] + "</span>]</div>");
                //定制的回应按钮
                sb.Append("<div class=\"commentBack\" id=\"back" + dr["Cmt_ID"] + "\"><a href=\"back.aspx?cmtID=" + dr["Cmt_ID"] + "&ID=" + dr["Cmt_CommentedID"] + "\"  target=\"_blank\">回应[<span class=\"backCount\">" + dr["Cmt_Response"] + "</span>]</a></div>");
                //定制的鲜花按钮
                sb.Append("<div class=\"commentFlower\" id=\"flower" + dr["Cmt_ID"] + "\" onClick=\"operateComment('flower'," + dr["Cmt_ID"] + "," + dr["Cmt_flower"] + ")\"><img src=\"images/flower.gif\" alt=\"鲜花\" />鲜花[<span class=\"flowerCount\">" + dr["Cmt_flower"] + "</span>]</div>");
                sb.Append("<span class=\"commentTime\">[" + dr["Cmt_ContentTime"] + "]</span>");
                sb.Append("</td>");
                sb.Append("</tr>");
                sb.Append("</table>");
                sb.Append("</td>");
                sb.Append("</tr>");
                i++;
            }
            // i counts the rendered rows, so zero means the requested slice was empty and the
            // message goes inside the list.
            if (i == 0)
            {
                sb.Append("<br /><span class=\"noneOfcomment\">暂无相关评论或者评论信息已经被删除！</span>&nbsp;&nbsp;<span class=\"noneOfResultReturn\"><a href='#' onclick='javascript:history.back(-1)'>点击此处返回</a></span><br />");
            }
            sb.Append("</td></tr></table>\n");
            //上面的商品评论信息列表部分已经结束，结束前需要添加table标记
            sb.Append("<tr>\n");
            sb.Append("<td class=\"commentListPagerTD\">\n");
            //下面加上评论的分页列表
            if (startPage > rowCount - 1)
            {
                startPage = rowCount - perPageNum - 1;
            }
            if ((startPage - perPageNum) < 0)
            {
                startPage = 0;
            }
            // The pager is written unless exactly one row was rendered on this page. Zero rows
            // still get a pager.
            if (i != 1)
            {
                sb.Append(PelneLor_SearchResultPager(startPage, rowCount, perPageNum, "", "", "", ""));
            }
            // The DataSet is cleared and disposed once its rows are rendered. The connection was
            // already closed by Fill.
            ds.Clear();
            ds.Dispose();
            sb.Append("</td>\n");
            sb.Append("</tr>\n");
            sb.Append("</table>");
            return sb.ToString();
        }
        #endregion
        #region 最热门的点评商品
        /// <summary>
        /// 功能：获取最热门的点评商品，通过这个方法获取最热门的点评商品
        /// 参数说明：1、showNum表示显示的点评数
        ///           2、titleNum标题文字显示个数
        /// 注意事项：1、这个方法主要用在前台页面中，需要在页面中定义相关的div样式。
        /// </summary>
        public static string PelneLor_hotCommentPro(int showNum, int titleNum)
        {
            //SQL语句控制相应的最热门的点评商品列表
            string sqlStr = "select Pro_ID,Pro_Name,Pro_ShopPrice,Pro_SmallImages from PelneLor_Product where Pro_ID in (select top  " + showNum + " cmt_commentedID from pelnelor_comment group by cmt_commentedID order by  count(cmt_id) desc)";
            DataSet ds = PelneLor.SQLServerDAL.SqlHelper.ExecuteDataSet(PelneLor.SQLServerDAL.Configuration.ConnectionString, CommandType.Text, sqlStr);
            if (ds.Tables[0].Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                DataTable dt = ds.Tables[0];
                for (int i = 0; i < dt.Rows.Count; i++)//显示点评数
                {
                    sb.Append("<ul class=\"rem-le5-1\">\n");
                    sb.Append("<li  class=\"rem-le5-1-1\"><a href=\"ProductContent.aspx?ID=" + dt.Rows[i]["Pro_ID"] + "\"><img src=\"" + dt.Rows[i]["Pro_SmallImages"] + "\" alt=\"" + dt.Rows[i]["Pro_Name"] + "\" class=\"hotCommentImg\" /></a></li>\n");
                    // The full name goes in the title tooltip, and the link text is cut to
                    // titleNum characters with "..." added.
                    sb.Append("<li><a href=\"ProductContent.aspx?ID=" + dt.Rows[i]["Pro_ID"] + "\"  title=\"" + dt.Rows[i]["Pro_Name"] + " \">" + subString(Convert.ToString(dt.Rows[i]["Pro_Name"]), titleNum) + "</a></li>");
                    sb.Append("</ul>");
                }
                return sb.ToString();
            }
            else
            {
                return "暂无热评商品";//如果没有商品则显示暂无热评商品
            }
        }
        /// <summary>
        /// 最受欢迎的品牌
        /// </summary>
        /// <param name="showNum">显示的品牌数</param>
        /// <param name="titleNum">名称文字显示个数</param>
        public static string PelneLor_hotBrand(int showNum, int titleNum)
        {
            //SQL语句控制相应的最受欢迎的品牌列表
            string sqlStr = "select Brand_ID,Brand_Name from PelneLor_ProBrand where Brand_ID in (select top "+showNum+" Brand_ID from PelneLor_Product group by Brand_ID order by  count(Brand_ID) desc)";
            DataSet ds = PelneLor.SQLServerDAL.SqlHelper.ExecuteDataSet(PelneLor.SQLServerDAL.Configuration.ConnectionString, CommandType.Text, sqlStr);
            if (ds.Tables[0].Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                DataTable dt = ds.Tables[0];
                for (int i = 0; i < dt.Rows.Count; i++)//显示品牌
                {
                    // The brand name goes unshortened into the title attribute and cut by
                    // subString into the link text.
                    sb.Append("<li><a href=\"BrandList.aspx?ID=" + dt.Rows[i]["Brand_ID"] + "\" title=\"" + dt.Rows[i]["Brand_Name"] + "\">" + subString(Convert.ToString(dt.Rows[i]["Brand_Name"]), titleNum) + "</a></li>");
                }
                return sb.ToString();
            }
            else
            {
                return "暂无热门品牌";//如果没有品牌则显示暂无热门品牌
            }
        }
        #endregion

        #region 字符串截断的方法
        /// <summary>
        /// Text longer than num is cut to num characters with "..." added; anything else comes back
        /// unchanged. For example ("abcdef", 3) gives "abc...". A negative num with non-empty text
        /// throws ArgumentOutOfRangeException, and a null str throws NullReferenceException.
        /// </summary>
        public static string subString(string str, int num)
        {
            return str.Length > num ? str.Substring(0, num) + "..." : str;
        }
        #endregion
        #region 点评商品的分页
        /// <summary>
        ///商品点评分页列表,公用的搜索结果分页列表 支持自定义的排序方式、显示方式以及查询参数链接
        /// </summary>
        /// <param name="startPage">开始的页数值</param>
        /// <param name="searchResultCount">搜索出来的数值的个数</param>
        /// <param name="perNum">每页显示的数值</param>
        /// <param name="orderMode">排序类型</param>
        /// <param name="dispalyMode">显示类型</param>
        /// <param name="url">连接类型</param>
        /// <param name="orderType">排序类型字段</param>
        public static string PelneLor_SearchResultPager(int startPage, int searchResultCount, int perNum, string orderMode, string dispalyMode, string url, string orderType)
        {
            int pageCount = 0;//总共的页数
            // The page count rounds up. For example 25 rows at 10 per page gives 3, 20 gives 2 and
            // 0 gives 0. A perNum of 0 throws DivideByZeroException.
            if (searchResultCount % perNum == 0) //表示已经整除
            {
                pageCount = searchResultCount / perNum;
            }
            else
            {
                pageCount = searchResultCount / perNum + 1;
            }
            // The current page comes from the offset by integer division. For example offset 20 at
            // 10 per page gives (30)/10 = 3.
            int pageIndex = (startPage + perNum) / perNum; //表示当前为第几页
            // When the offset equals count minus perNum, the page is forced to the last one. For
            // example 25 rows, 10 per page and offset 15 would compute 2 but show 3.
            if ((searchResultCount - perNum) == startPage)//当前页等于
            {
                pageIndex = pageCount;//表示当前页数等于总共的页数
            }
            //定义StringBuilder显示

            StringBuilder sb = new StringBuilder();
            sb.Append("<script  type=\"text/javascript\">");
            sb.Append("function goToPage(pageIndex)");
            sb.Append("{");
            // goToPage rebuilds the query string from the chosen offset and the sort and display
            // values. url is appended directly after displayMode, so a non-empty url has to begin
            // with "&".
            sb.Append("window.location.href=\"?startPage=\"+pageIndex+\"&orderType=" + orderType + "&orderMode=" + orderMode + "&displayMode=" + dispalyMode + url + "\";");
            sb.Append("}");
            sb.Append("</script>\n");
            sb.Append("");
            sb.Append("<table class=\"searchResultPager\">");
            sb.Append("<tr>");
            sb.Append("<td>");
            sb.Append("共有<span class=\"searchResultCountStyle\">" + searchResultCount + "</span>条记录&nbsp;&nbsp;总计<span class=\"searchResultCountPageCount\">" + pageCount + "</span>页&nbsp;&nbsp;当前是第<span class=\"searchResultCountPageIndex\">" + pageIndex + "</span>页");
            sb.Append("</td>");
            sb.Append("<td>");
            // The first-page link is written only when there are records. Otherwise the label is
            // shown without a link.
            if (searchResultCount > 0)
            {
                sb.Append("&nbsp;&nbsp;<a href=\"?startPage=0&orderType=" + orderType + "&orderMode=" + orderMode + "&displayMode=" + dispalyMode + url + "\" title=\"查看第一页\">第一页</a>&nbsp;&nbsp;");
            }
            else
            {
                sb.Append("&nbsp;&nbsp;首页&nbsp;&nbsp;");
            }
            //判断是否已经到首页
            if (startPage - perNum >= 0)
            {
                sb.Append("<a href=\"?startPage=" + (startPage - perNum) + "&orderType=" + orderType + "&orderMode=" + orderMode + "&displayMode=" + dispalyMode + url + "\"  title=\"查看上一页\">上一页</a>&nbsp;&nbsp;");
            }
            else
            {
                sb.Append("上一页&nbsp;&nbsp;");
            }
            //判断是否已经到末页
            if (startPage + perNum <= searchResultCount - 1)
            {
                sb.Append("<a href=\"?startPage=" + (startPage + perNum) + "&orderType=" + orderType + "&orderMode=" + orderMode + "&displayMode=" + dispalyMode + url + "\" title=\"查看下一页\">下一页</a>&nbsp;&nbsp;");
                sb.Append("<a href=\"?startPage=" + (perNum * (pageCount - 1)) + "&orderType=" + orderType + "&orderMode=" + orderMode + "&displayMode=" + dispalyMode + url + "\" title=\"查看最后一页\">最后一页</a>&nbsp;&nbsp;");
            }
            else
            {
                sb.Append("下一页&nbsp;&nbsp;");
            }
            sb.Append("</td>");
            sb.Append("<td>");
            sb.Append("跳转到<select name=\"startPage\" onchange=\"goToPage(this.options[this.options.selectedIndex].value);\">");
            // Option values are offsets, (i-1)*perNum, so page 3 at 10 per page posts 20. The
            // option equal to pageIndex is preselected, and zero records give an empty select.
            for (int i = 1; i <= pageCount; i++)
            {
                sb.Append("<option ");
                if (i == pageIndex)
                {
                    sb.Append("selected=\"selected\" ");
                }
                sb.Append("value=\"" + ((perNum * i) - perNum) + "\">第" + i + "页</option>");
            }
            sb.Append("</select>\n");
            sb.Append("</td>");
            sb.Append("</tr></table>");
            return sb.ToString();
        }
        #endregion
        #endregion
        #region 店铺 类 Start
        #region 店铺分类列表
        /// <summary>
        /// 店铺分类列表
        /// </summary>
        /// <param name="Node">xml节点</param>
        /// <param name="PageIndex">显示条数</param>
        /// <returns>HTML</returns>
        public static string ShopCategoryList(string Node, int PageIndex)
        {
            StringBuilder SB = new StringBuilder();
            string ImgHeight = "";//图片高
            string ImgWidth = "";//图片宽
            string ItemDetail = "";//URL
            string Condition = "";//显示条件
            string ShowMode = "";//显示方式
            string StyleNameUL = "";//样式名称
            string StyleNameLi = "";//样式名称
            int ProNameLen = 0;//名称长度
            int ShowRows = 0;//显示行数
            int ShowColumns = 0;//显示列数
            XPathDocument xpdoc = new XPathDocument(System.Web.HttpContext.Current.Server.MapPath("~/XML/ProBrand.xml"));
            XPathNavigator Nav = xpdoc.CreateNavigator();
            // Settings come from ~/XML/ProBrand.xml, from the Info node whose genre equals Node,
            // placed directly inside the XPath literal.
            XPathNodeIterator iter = Nav.Select("/Brand/Info[@genre='" + Node + "']");
            while (iter.MoveNext())
            {
                XPathNodeIterator iter1 = iter.Current.SelectDescendants(XPathNodeType.Element, false);
                while (iter1.MoveNext())
                {
                    switch (iter1.Current.Name)
                    {
                        case "ImgHeight":
                            ImgHeight = iter1.Current.Value;
                            break;
                        case "ImgWidth":
                            ImgWidth = iter1.Current.Value;
                            break;
                        case "NameLen":
                            ProNameLen = Convert.ToInt32(iter1.Current.Value);
                            break;
                        case "ShowRows":
                            ShowRows = Convert.ToInt32(iter1.Current.Value);
                            break;
                        case "ShowColumns":
                            ShowColumns = Convert.ToInt32(iter1.Current.Value);
                            break;
                        case "ShowMode":
                            ShowMode = iter1.Current.Value;
                            break;
                        case "Condition":
                            Condition = iter1.Current.Value;
                            break;
                        case "StyleNameUL":
                            StyleNameUL = iter1.Current.Value;
                            break;
                        case "Url":
                            ItemDetail = iter1.Current.Value;
                            break;
                        case "StyleNameLi":
                            StyleNameLi = iter1.Current.Value;
                            break;
                    }
                }
            }
            PelneLor.BLL.ShopCategory SP = new BLL.ShopCategory();
            // Only categories with IsUse = 1 are listed, in the order the list comes back.
            List<PelneLor.Model.ShopCategory> SPList = SP.GetListByColumn("IsUse", 1);
            // PageIndex works as a cap on how many categories are shown. For example 8 categories
            // with 5 shows the first 5, and with 10 shows all 8.
            if (SPList.Count > PageIndex)
            {
                for (int i = 0; i < PageIndex; i++)
                {
                    PelneLor.Model.ShopCategory SPModel = SPList[i];
                    // Each category calls SearchShopType with its scID and uses StyleNameLi from
                    // the XML as the ul class.
                    SB.Append("<ul class=\"" + StyleNameLi + "\"><li>" + "<a href=\"javascript:SearchShopType(" + SPModel.scID + ")\">" + SPModel.scName + "</a></li></ul>");

                }
            }
            else
            {
                for (int i = 0; i < SPList.Count; i++)
                {
                    PelneLor.Model.ShopCategory SPModel = SPList[i];
                    SB.Append("<ul class=\"" + StyleNameLi + "\"><li>" + "<a href=\"javascript:SearchShopType(" + SPModel.scID + ")\">" + SPModel.scName + "</a></li></ul>");
                }
            }
            return SB.ToString();
        }
        #endregion

        #region  店铺商品列表页面
        /// <summary>
        /// 店铺商品列表页面
        /// </summary>
        public static string Shop_CategoryList1(string OrderFiled, int PageIndex, string ClassID, int ShopType)
        {
            int PageCount; int recordCount; string ImgHeight = ""; string ImgWidth = ""; string ItemDetail = ""; int ProNameLen = 0; int PageSize = 0; int ContentLen = 0;
            // Paging, name length and image size settings come from ~/XML/shop.xml, from the Info
            // node with genre 'Gls', read the same way as in GroupBuy.
            XPathDocument xpdoc = new XPathDocument(System.Web.HttpContext.Current.Server.MapPath("~/XML/shop.xml"));
            XPathNavigator Nav = xpdoc.CreateNavigator();
            XPathNodeIterator iter = Nav.Select("/shop/Info[@genre='Gls']");
            while (iter.MoveNext())
            {
                XPathNodeIterator iter1 = iter.Current.SelectDescendants(XPathNodeType.Element, false);
                while (iter1.MoveNext())
                {
                    switch (iter1.Current.Name)
                    {
                        case "ImgHeight":
                            ImgHeight = iter1.Current.Value;
                            break;
                        case "ImgWidth":
                            ImgWidth = iter1.Current.Value;
                            break;
                        case "ProNameLen":
                            ProNameLen = Convert.ToInt32(iter1.Current.Value);
                            break;
                        case "ContentLen":
                            ContentLen = Convert.ToInt32(iter1.Current.Value);
                            break;
                        case "PageSize":
                            PageSize = Convert.ToInt32(iter1.Current.Value);
                            break;
                        case "Url":
                            ItemDetail = iter1.Current.Value;
                            break;
                    }
                }
            }
            string ParentPath = "";
            Substation ss = new Substation();
            ParentPath = ss.ParentPath;
            StringBuilder SB = new StringBuilder();
            PelneLor.BLL.PelneLor_Shop BLL = new PelneLor.BLL.PelneLor_Shop();
            string Fields = ""; string TableName = ""; string Condition = ""; string area = "";
            Fields = "*";
            // Only shops with State=1 are listed, and ShopType must match. ShopType -1 replaces
            // the type check with 1=1, so every type is included.
            Condition = " ShopType=" + ShopType + " and State=1 ";
            TableName = " PelneLor_Shop ";
            if (ShopType.Equals(-1))
            {
                Fields = "*";
                Condition = " 1=1 and State=1 ";
                TableName = " PelneLor_Shop ";
            }
            area = "";
            if (ParentPath != null)
            {
                area = ParentPath;
            }
            // The area filter is skipped for "0,". Exactly "0,1" must match AreaID exactly, and
            // any other value is a prefix match. For example "0,1,5," gives like '0,1,5,%', and an
            // empty area gives like '%', which matches every non-null AreaID.
            if (SystemicParameter.WhetherSites == 1 && area != "0,")
            {
                if (area != null)
                {
                    if (area == "0,1")
                    {
                        Condition = Condition + " and AreaID = '" + EscapeSql(area) + "'";
                    }
                    else
                    {
                        Condition = Condition + " and AreaID like '" + EscapeSql(area) + "%'";
                    }
                }
            }
            string SelectOrder = OrderFiled;
            System.Data.DataTable dt = BLL.SalesPromotion(Fields, Condition, TableName, SelectOrder, PageIndex, PageSize, out recordCount, out PageCount);
            // The page number is clamped the same way as in GroupBuy: after the query, to
            // PageCount first and then to at least 1.
            if (PageIndex >= PageCount)
            {
                PageIndex = PageCount;
            }
            if (PageIndex <= 0)
            {
                PageIndex = 1;
            }
            SB.Append("<ul class=\"brand-rg2\">");
            SB.Append("<li class=\"brand-rg2-1\">" + "以下 <span style=\"color:#FF6600\">" + recordCount + "</span> 条结果，显示方式是 图文版</li>");
            SB.Append("<li class=\"brand-rg2-2\">共有记录" + recordCount + "条  当前是第" + PageIndex + "页  共有" + PageCount + "页  <a href=\"javascript:Up(" + PageIndex + ")\">上一页</a>  <a href=\"javascript:Down(" + PageIndex + ")\">下一页</a>  <a href=\"javascript:Go()\">跳至</a> <input type=\"text\" id=\"Goto\" name=\"Goto\" style=\"width:20px; height:12px\" value=\"" + PageIndex + "\"></input> </li>");
            SB.Append("</ul>");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                SB.Append("<ul class=\"brand-rg3\">");
                // Each shop links to Storeshop/shopindex.aspx by SID, and its sign image uses the
                // size from shop.xml.
                SB.Append("<ul class=\"brand-rg3-1\">" + "<a href='Storeshop/shopindex.aspx?ID=" + dt.Rows[i]["SID"] + "'" + "><img border='0' src=\"" + dt.Rows[i]["ShopSign"] + "\" style=\"" + "cursor:hand;" + "width:" + ImgWidth + "; height:" + ImgHeight + "\">" + "</a></ul>");
                SB.Append("<ul class=\"brand-rg3-2\">");
                SB.Append("<Li id=\"brand-rg3-2-1\">" + "<a href='Storeshop/shopindex.aspx?ID=" + dt.Rows[i]["SID"] + "'" + ">" + WebPublic.SetLen(dt.Rows[i]["ShopName"].ToString(), ProNameLen) + "</a> </Li>");
                SB.Append("<Li>创店时间: " + "<span style=\"color:#FF6600\">" + dt.Rows[i]["StartDate"] + "</span> </Li>");
                SB.Append("<Li>店介绍:" + "<a href='Storeshop/shopindex.aspx?ID=" + dt.Rows[i]["SID"] + "'" + ">" + WebPublic.SetLen(dt.Rows[i]["Discription"].ToString(), ContentLen) + "</a></Li>");
                SB.Append("</ul>");
                SB.Append("</ul>");
            }
            SB.Append("<ul class=\"brand-rg2\">");
            SB.Append("<li class=\"brand-rg2-2\">共有记录" + recordCount + "条  当前是第" + PageIndex + "页  共有" + PageCount + "页  <a href=\"javascript:Up(" + PageIndex + ")\">上一页</a>  <a href=\"javascript:Down(" + PageIndex + ")\">下一页</a>  <a href=\"javascript:Go()\">跳至</a> <input type=\"text\" id=\"Goto\" name=\"Goto\" style=\"width:20px; height:12px\" value=\"" + PageIndex + "\"></input></li>");
            SB.Append("</ul>");
            return SB.ToString();
        }
        #endregion
        #endregion

        #region 友情连接热门搜索
        /// <summary>
        /// 友情连接热门搜索
        /// </summary>
        /// <returns>HTML</returns>
        public static string PelneLor_rmdaoxing()
        {
            XPathDocument xpdoc2 = new XPathDocument(System.Web.HttpContext.Current.Server.MapPath("~/XML/PelneLor_other.xml"));
            XPathNavigator Nav2 = xpdoc2.CreateNavigator();
            // Only ShowColumns from the navigation settings is used below, as the most search
            // terms to show.
            XPathNodeIterator iter2 = Nav2.Select("/Other/Info[@genre='navigation']");
            string ShowColumns = "";
            string StyleNameUL = "";
            string StyleNameLI = "";
            string ItemDetail = "";
            while (iter2.MoveNext())
            {
                XPathNodeIterator iter2_1 = iter2.Current.SelectDescendants(XPathNodeType.Element, false);
                while (iter2_1.MoveNext())
                {
                    switch (iter2_1.Current.Name)
                    {
                        case "ShowColumns":
                            ShowColumns = iter2_1.Current.Value;
                            break;
                        case "StyleNameUL":
                            StyleNameUL = iter2_1.Current.Value;
                            break;
                        case "StyleNameLI":
                            StyleNameLI = iter2_1.Current.Value;
                            break;
                        case "Url":
                            ItemDetail = iter2_1.Current.Value;
                            break;
                    }
                }
            }
            XmlDocument xd = new XmlDocument();
            // With the resolver set to null, loading the file fetches no external DTDs or
            // entities.
            xd.XmlResolver = null;
            xd.Load(System.Web.HttpContext.Current.Server.MapPath("~/Admin/XML/Rmss.xml"));
            // Every child of the root bcaster element needs id, name and px attributes. A missing
            // one throws NullReferenceException, and a non-integer id or px throws
            // FormatException.
            XmlNodeList xdn = xd.SelectSingleNode("bcaster").ChildNodes;
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("id", typeof(int)));
            dt.Columns.Add(new DataColumn("name", typeof(string)));
            dt.Columns.Add(new DataColumn("px", typeof(int)));
            DataRow dr = null;
            for (int i = 0; i < xdn.Count; i++)
            {
                dr = dt.NewRow();
                dr[0] = Convert.ToInt32(xdn[i].Attributes["id"].Value);
                dr[1] = xdn[i].Attributes["name"].Value;
                dr[2] = Convert.ToInt32(xdn[i].Attributes["px"].Value);
                dt.Rows.Add(dr);
                dr = null;
            }
            // Sorting by px applies only to DefaultView, and the loops read DefaultView[i], so the
            // terms follow px order while Rows stays in file order.
            dt.DefaultView.Sort = "px asc";
            str.Append(" <ul class='index_srto1'>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;[$热门搜索$]：");
            // ShowColumns is converted on every check, so an empty or non-numeric setting throws
            // FormatException. For example 12 terms with ShowColumns 8 shows the 8 lowest px
            // values.
            if (dt.Rows.Count > Convert.ToInt32(ShowColumns))
            {
                for (int i = 0; i < Convert.ToInt32(ShowColumns); i++)
                {
                    // Each term goes into the search_0_30_11_ page name as stored, and the link
                    // text is passed through WebPublic.SetLen with 20.
                    str.Append("&nbsp;&nbsp;<a href='[$DummyList$]search_0_30_11_" + dt.DefaultView[i]["name"].ToString() + ".html'>" + WebPublic.SetLen(dt.DefaultView[i]["name"].ToString(), 20) + "</a>");
                }
            }
            else
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    str.Append("&nbsp;&nbsp;<a href='[$DummyList$]search_0_30_11_" + dt.DefaultView[i]["name"].ToString() + ".html'>" + WebPublic.SetLen(dt.DefaultView[i]["name"].ToString(), 20) + "</a>");
                }
            }

            str.Append("</ul>");
            return str.ToString();
        }
        /// <summary>
        /// 获取友情连接列表
        /// </summary>
        /// <returns>HTML</returns>
        public static string PelneLor_yqlj()
        {
            // The PelneLor_Shop cookie's Value, URL-decoded, chooses whose links are shown,
            // together with PutoutTyID 1.
            string PutID = HttpUtility.UrlDecode(Cookies.getCookie("PelneLor_Shop", "Value"));
            PelneLor.BLL.HailFellowLink linkBll = new PelneLor.BLL.HailFellowLink();
            List<PelneLor.Model.HailFellowLink> linkList = new List<PelneLor.Model.HailFellowLink>();
            linkList = linkBll.GetListByColumn("PutoutID", PutID, "PutoutTyID", 1);
            StringBuilder sb = new StringBuilder();
            sb.Append("<div style=\"width:230px; height:auto; margin:0\">");
            sb.Append("<UL>");
            int i = 0;
            foreach (PelneLor.Model.HailFellowLink k in linkList)
            {
                string title = "";
                title = WebPublic.SetLen(k.SiteName, 12);
                // Every third link after the first closes the list and opens a new one. Links 0 to
                // 2 form the first ul, 3 to 5 the second and 6 to 8 the third.
                if (i % 3 == 0 & i != 0)
                {
                    sb.Append("</ul><ul><LI ><a href='" + k.SiteUrl + "'" + "target=\"_blank\">" + title + "</a></LI>");
                }
                else
                {
                    sb.Append("<LI><a href='" + k.SiteUrl + "'" + "target=\"_blank\">" + title + "</a></LI>");
                }
                // The check runs after the link is appended and before i increases, so the ninth
                // link (i == 8) is the last one written.
                if (i == 8)
                {
                    break;
                }
                i++;
            }
            sb.Append("</UL></div>");
            return sb.ToString();
        }
        #endregion

        #region 网址链接
        /// <summary>
        /// 网址链接导航
        /// </summary>
        /// <returns>HTML</returns>
        public static string PelneLor_wzlj()
        {
            string ImgHeight = "";//图片高
            string ImgWidth = "";//图片宽
            string count = "";//常规
            string StyleNameUL = "";//样式名称
            string StyleNameLi = "";//样式名称
            int ShowRows = 0;//显示行数
            int divss = 0;//号类ID
            // Image size, the count limit and the style names come from ~/XML/Product.xml, from
            // the Info node with genre 'wzlj'.
            XPathDocument xpdoc = new XPathDocument(System.Web.HttpContext.Current.Server.MapPath("~/XML/Product.xml"));
            XPathNavigator Nav = xpdoc.CreateNavigator();
            XPathNodeIterator iter = Nav.Select("/Product/Info[@genre='wzlj']");
            string ParentPath = "";
            Substation ss = new Substation();
            ParentPath = ss.ParentPath;
            string area = "";
            if (ParentPath != null)
            {
                area = ParentPath;
            }
            while (iter.MoveNext())
            {
                XPathNodeIterator iter1 = iter.Current.SelectDescendants(XPathNodeType.Element, false);
                while (iter1.MoveNext())
                {
                    switch (iter1.Current.Name)
                    {
                        case "ImgHeight":
                            ImgHeight = iter1.Current.Value;
                            break;
                        case "ImgWidth":
                            ImgWidth = iter1.Current.Value;
                            break;
                        case "count":
                            count = iter1.Current.Value;
                            break;
                        case "divs":
                            divss = Convert.ToInt32(iter1.Current.Value);
                            break;
                        case "ShowRows":
                            ShowRows = Convert.ToInt32(iter1.Current.Value);
                            break;
                        case "StyleNameUL":
                            StyleNameUL = iter1.Current.Value;
                            break;
                        case "StyleNameLi":
                            StyleNameLi = iter1.Current.Value;
                            break;
                    }
                }
            }
            StringBuilder SB = new StringBuilder();
            PelneLor.BLL.HailFellowLink linkBll = new PelneLor.BLL.HailFellowLink();
            // SiteLinkType 2 supplies the image links and 1 the text links, each list fetched
            // separately.
            List<PelneLor.Model.HailFellowLink> imageLinks = linkBll.GetListByColumn("SiteLinkType", 2);
            List<PelneLor.Model.HailFellowLink> textLinks = linkBll.GetListByColumn("SiteLinkType", 1);
            SB.Append("<div  id=\"yqlj\">");//连接类别碎片
            SB.Append("<ul class='brand-tj1' style=''><li>[$友情连接$]</li></ul>");//链接类别
            SB.Append("<div class='fri2'>");//友情链接碎片
            int i = 0;
            int j = 0;
            // The image list is written only when image links exist, while the text list is always
            // written, even when empty.
            if (imageLinks.Count != 0)
            {
                SB.Append("<UL>");//装载图片链接
                foreach (PelneLor.Model.HailFellowLink k in imageLinks)
                {
                    i++;
                    // i is incremented before the check, so with count "10" only the first 9 links
                    // are considered. Links skipped for a SiteState other than 2 still use up a
                    // slot.
                    if (i < Convert.ToInt32(count))
                    {
                        if (k.SiteLinkType == 2 && k.SiteState == 2)
                        {
                            SB.Append("<LI><a href='" + k.SiteUrl + "' \" target=\"_blank\"><img src=\"" + k.SiteLogo + "\" width=\"" + ImgWidth + "\" height=\"" + ImgHeight + "\" border='0' /></a></LI>");
                        }
                    }
                }
                SB.Append("</UL>");
            }
            SB.Append("<UL>");//装载文字链接
            foreach (PelneLor.Model.HailFellowLink k in textLinks)
            {
                j++;
                // The text links use the same limit, counted separately through j, with the same
                // rule on SiteState.
                if (j < Convert.ToInt32(count))
                {
                    if (k.SiteLinkType == 1 && k.SiteState == 2)
                    {
                        SB.Append("<LI><a href='" + k.SiteUrl + "' \" target=\"_blank\">" + k.SiteName + "</a></LI>");
                    }
                }
            }
            SB.Append("</UL>");
            SB.Append("</div></div>");
            return SB.ToString();
        }
        #endregion

        #region 地区标签
        /// <summary>
        /// 地区标签
        /// </summary>
        public static string dqbq()
        {
            StringBuilder SB = new StringBuilder();
            // Passing empty strings to the two-argument overloads makes their numeric check fail,
            // so the city and district labels start empty and only the province select has
            // options.
            SB.Append("<div id='askjhdkja'><label></label><span><input type='hidden'  name='name' id='czname'/> <input type='hidden'  name='name' id='cznameq'/> " + Provinces() + " <label id='city' style='width:100px'>" + Provinces_City("", "") + "</label> <label id='Borougha' style='width:100px'>" + Provinces_Borough("", "") + "</label> </span></div>");
            return SB.ToString();
        }
        #endregion

        #region 生成省份的三级菜单
        /// <summary>
        /// 生成省份的三级菜单
        /// </summary>
        public static string Provinces()
        {
            StringBuilder stb = new StringBuilder();
            PelneLor.BLL.Provinces BLL = new PelneLor.BLL.Provinces();
            PelneLor.BLL.GarrenixEstablish stabll = new PelneLor.BLL.GarrenixEstablish();
            // Rows with Fid 0 are the top level. With none, the method returns an empty string
            // instead of an empty select.
            List<PelneLor.Model.Provinces> list = BLL.GetListByColumn("Fid", 0);
            if (list.Count > 0)
            {
                stb.Append("<select id=\"Provinces\" name=\"Provinces\" onchange=\"Province(this)\">");
                stb.Append("<option value='' selected>--请选择--</option>");
                foreach (PelneLor.Model.Provinces k in list)
                {
                    // Option values are written as unquoted IDs. The province's onchange calls
                    // Province(this).
                    stb.Append("<option value=" + k.ID + ">" + k.Province_city + "</option> ");
                }
                stb.Append("</select>");
            }
            return stb.ToString();
        }
        /// <summary>
        /// 生成省份的三级菜单
        /// </summary>
        /// <param name="str">选中的省份编号</param>
        public static string Provinces(string str)
        {
            StringBuilder stb = new StringBuilder();
            PelneLor.BLL.Provinces BLL = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> list = BLL.GetListByColumn("Fid", 0);
            if (list.Count > 0)
            {
                stb.Append("<select id=\"Provinces\" name=\"Provinces\" onchange=\"Province(this)\">");
                int i = 0;
                // A numeric str preselects the province with that ID. A non-numeric one leaves i
                // at 0, so no province with a positive ID is selected and the placeholder option
                // is marked.
                if (WebUtility.isNumeric(str))
                {
                    i = Convert.ToInt32(str.Trim());
                    stb.Append("<option value=''>--请选择--</option>");
                }
                else
                {
                    stb.Append("<option value='' checked>--请选择--</option>");
                }
                foreach (PelneLor.Model.Provinces k in list)
                {
                    if (i == k.ID)
                    {
                        stb.Append("<option value=" + k.ID + " selected>" + k.Province_city + "</option> ");
                    }
                    else
                    {
                        stb.Append("<option value=" + k.ID + ">" + k.Province_city + "</option> ");
                    }
                }
                stb.Append("</select>");
            }
            return stb.ToString();
        }
        #endregion

        #region 选出二级列表
        /// <summary>
        /// 选出二级列表
        /// </summary>
        /// <param name="idstr">上级编号</param>
        /// <returns>HTML</returns>
        public static string Provinces_City(string idstr)
        {
            StringBuilder stb = new StringBuilder();
            PelneLor.BLL.Provinces BLL = new PelneLor.BLL.Provinces();
            // This overload passes idstr straight to the lookup with no numeric check and always
            // preselects the placeholder.
            List<PelneLor.Model.Provinces> list = BLL.GetListByColumn("Fid", idstr);
            if (list.Count > 0)
            {
                stb.Append("<select id=\"City\" name=\"City\" onchange=\"Citys(this)\">");
                stb.Append("<option value='' selected>--请选择--</option> ");
                foreach (PelneLor.Model.Provinces k in list)
                {
                    stb.Append("<option value=" + k.ID + ">" + k.Province_city + "</option> ");
                }
                stb.Append("</select>");
            }
            return stb.ToString();
        }
        /// <summary>
        /// 选出二级列表
        /// </summary>
        /// <param name="proStr">省份编号</param>
        /// <param name="cityStr">选中的城市编号</param>
        /// <returns>HTML</returns>
        public static string Provinces_City(string proStr, string cityStr)
        {
            StringBuilder stb = new StringBuilder();
            PelneLor.BLL.Provinces BLL = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> list = new List<PelneLor.Model.Provinces>();
            // A non-numeric province ID leaves the list empty and returns an empty string. For
            // example ("3", "31") lists the cities under 3 with 31 selected.
            if (WebUtility.isNumeric(proStr))
            {
                list = BLL.GetListByColumn("Fid", proStr);
            }
            if (list.Count > 0)
            {
                stb.Append("<select id=\"City\" name=\"City\" onchange=\"Citys(this)\">");
                int i = 0;
                if (WebUtility.isNumeric(cityStr))
                {
                    i = Convert.ToInt32(cityStr);
                    stb.Append("<option value=''>--请选择--</option>");
                }
                else
                {
                    stb.Append("<option value='' selected='selected'>--请选择--</option>");
                }
                foreach (PelneLor.Model.Provinces k in list)
                {
                    if (i == k.ID)
                    {
                        stb.Append("<option value=" + k.ID + " selected='selected'>" + k.Province_city + "</option> ");
                    }
                    else
                    {
                        stb.Append("<option value=" + k.ID + ">" + k.Province_city + "</option> ");
                    }
                }
                stb.Append("</select>");
            }
            return stb.ToString();
        }
        #endregion

        #region 生成三级列表
        /// <summary>
        /// 生成三级列表
        /// </summary>
        /// <param name="idstr">上级编号</param>
        /// <returns>HTML</returns>
        public static string Provinces_Borough(string idstr)
        {
            StringBuilder stb = new StringBuilder();
            PelneLor.BLL.Provinces BLL = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> list = BLL.GetListByColumn("Fid", idstr);
            if (list.Count > 0)
            {
                // Every option carries selected, and in a single select the browser keeps the last
                // one marked, so the final district is the initial choice. There is no
                // placeholder, and the id is lowercase borough.
                stb.Append("<select id=\"borough\" name=\"borough\" onchange=\"Borough(this)\">");
                foreach (PelneLor.Model.Provinces k in list)
                {
                    stb.Append("<option value=" + k.ID + " selected>" + k.Province_city + "</option> ");
                }
                stb.Append("</select>");
            }
            return stb.ToString();
        }
        /// <summary>
        /// 生成三级列表
        /// </summary>
        /// <param name="proStr">城市编号</param>
        /// <param name="cityStr">选中的区县编号</param>
        /// <returns>HTML</returns>
        public static string Provinces_Borough(string proStr, string cityStr)
        {
            StringBuilder stb = new StringBuilder();
            PelneLor.BLL.Provinces BLL = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> list = new List<PelneLor.Model.Provinces>();
            // This overload uses id Borough, starts with a placeholder, and preselects the
            // district whose ID equals cityStr when that value is numeric. A non-numeric city ID
            // returns an empty string.
            if (WebUtility.isNumeric(proStr))
            {
                list = BLL.GetListByColumn("Fid", proStr);
            }
            if (list.Count > 0)
            {
                stb.Append("<select id=\"Borough\" name=\"Borough\" onchange=\"Borough(this)\">");
                int i = 0;
                if (WebUtility.isNumeric(cityStr))
                {
                    i = Convert.ToInt32(cityStr);
                    stb.Append("<option value=''>--请选择--</option>");
                }
                else
                {
                    stb.Append("<option value='' selected='selected'>--请选择--</option>");
                }
                foreach (PelneLor.Model.Provinces k in list)
                {
                    if (i == k.ID)
                    {
                        stb.Append("<option value=" + k.ID + " selected='selected'>" + k.Province_city + "</option> ");
                    }
                    else
                    {
                        stb.Append("<option value=" + k.ID + ">" + k.Province_city + "</option> ");
                    }
                }
                stb.Append("</select>");
            }
            return stb.ToString();
        }
        #endregion
    }
}
