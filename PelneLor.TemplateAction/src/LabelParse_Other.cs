/*
 * Builds the HTML for one "other" template label, chosen by its YX:Option parameter, and returns
 * it as a single string from Other. Each option is its own branch of one switch: member greeting,
 * advertisement script, product class name, property filter lists, class navigation, city switch,
 * questionnaires, order payment summary and top searches. Most branches read the current request's
 * query string or session, query business-layer objects and concatenate markup. One SysParameter
 * instance supplies site flags and the DummyPaht prefix used in links. The data readers opened by
 * the navigation, bank and search branches are disposed after their rows are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI.HtmlControls;
using ChangeHope.WebPage;
using ChangeHope.DataBase;
using ChangeHope.Common;
using PelneLor.Common;
using PelneLor.BLL.SystemInfo;
using PelneLor.Model.SystemInfo;
using PelneLor.BLL.Product;
using PelneLor.Model.Product;
using PelneLor.BLL.Order;
using PelneLor.Model.Order;
using PelneLor.BLL.Accessories;
using PelneLor.Model.Accessories;
using PelneLor.BLL.Member;


namespace PelneLor.TemplateAction
{
    public partial class LabelParse
    {
        /// <summary>
        /// 其他标签
        /// </summary>
        /// <returns></returns>
        public string Other()
        {
            // The result starts empty, so a missing or unknown option, or any branch that finds
            // nothing to show, returns an empty string.
            string str = string.Empty;
            // Label_Inserted is used below only by the Advertise branch, as the file name of the
            // advertisement script.
            string ParentClassName = Label_Inserted;
            string ParentOption = GetParamValue("YX:Option");
            // Without an option nothing is built, and the SysParameter instance is created only
            // when some branch may need it.
            if (!string.IsNullOrEmpty(ParentOption))
            {
                SysParameter syspa = new SysParameter();

                #region 查询显示动作

                #region 查询显示

                // Matching is exact and case-sensitive; an option outside these cases reaches
                // default and yields an empty string.
                switch (ParentOption)
                {
                    // Greeting shown in the member area header, which depends on the session.
                    case "LandSetup":

                        #region 会员中心基本
                        // A non-null MemberName in session counts as logged in, and its value is
                        // written straight into the greeting.
                        if (HttpContext.Current.Session["MemberName"] != null)
                        {
                            string exiturl = Common.UrlStr("exitmembercenter", "", "membercenter/");
                            str += "您好，<span style='color:red'>" + HttpContext.Current.Session["MemberName"].ToString() + "</span>欢迎您回来!&nbsp;&nbsp;【<a href='" + exiturl + "'>退出管理</a>】";
                        }
                        else
                        {
                            string loginurl = Common.UrlStr("login", "", "membercenter/");
                            str += "您好，欢迎光临！开始购物之旅。  <a href=\"" + loginurl + "\"><span>登陆</span></a>";

                            // The free registration link is appended only when site settings allow
                            // registration, so a guest may see just the login link.
                            if (syspa.IsRegistered == true)
                            {
                                string reurl = Common.UrlStr("registered", "", "membercenter/");
                                str += "&nbsp;&nbsp;|&nbsp;&nbsp;<a href='" + reurl + "'>免费注册</a>";
                            }

                        }
                        #endregion
                        break;
                    case "Advertise":

                        #region 选定广告

                        // With no Label_Inserted value no script tag is emitted; otherwise the tag
                        // loads include/advertise/ plus that value, prefixed with syspa.DummyPaht.
                        if (!string.IsNullOrEmpty(ParentClassName))
                        {
                            str = "<script src=\"" + syspa.DummyPaht + "include/advertise/" + ParentClassName + "\" type=\"text/jscript\"></script>";
                        }
                        #endregion

                        break;
                    case "ProductClassName":

                        #region  取当前商品分类名
                        PelneLor.BLL.Product.Productclass pc = new PelneLor.BLL.Product.Productclass();
                        // q_cid is passed through InputTexts and must pass IsNumber before
                        // Convert.ToInt32 runs, so a missing or non-numeric class id leaves the
                        // result empty.
                        string productclassId = ChangeHope.Common.StringHelper.InputTexts(HttpContext.Current.Request.QueryString["q_cid"]);
                        if (ValidateHelper.IsNumber(productclassId))
                        {
                            PelneLor.Model.Product.Productclass pros = pc.GetModelID(Convert.ToInt32(productclassId));
                            // YX:ShowValue picks what to show: "showname" gives the class's own
                            // name and "showupname" the name of its parent class; any other value
                            // leaves the result empty.
                            string OptionValue = GetParamValue("YX:ShowValue");
                            if (OptionValue == "showname")
                            {
                                if (pros != null)
                                {
                                    str = pros.Name;
                                }
                            }
                            else if (OptionValue == "showupname")
                            {
                                // The parent is looked up by the current class's Fatherid; when
                                // the current class is missing the lookup is skipped and the
                                // default text below is used.
                                pros = (pros != null) ? pc.GetModelID(Convert.ToInt32(pros.Fatherid)) : null;
                                if (pros != null)
                                {
                                    str = pros.Name;
                                }
                                else
                                {
                                    // Default text used when either the class or its parent is not
                                    // found.
                                    str = "商品分类";
                                }
                            }

                        }

                        #endregion

                        break;
                    // Builds the attribute filter block for product class q_cid: one list per
                    // property row, each with an "all" entry and one entry per value, whose links
                    // rewrite the q_property query value.
                    case "ProductProperty"://取当前的
                        System.Text.StringBuilder strProperty = new System.Text.StringBuilder();
                        // Without q_cid the block holds only the "no filter items" message.
                        if (PageRequest.GetQueryString("q_cid") != "")
                        {
                            string productcid = PageRequest.GetQueryString("q_cid");
                            ProductPropery pr = new ProductPropery();
                            // Each row supplies id, filed (the label shown) and datavalue (the
                            // values, one per line).
                            System.Data.DataTable dtProperty = pr.GetProperty(productcid);
                            if (dtProperty.Rows.Count > 0)
                            {
                                //获取当前的链接请求
                                String currentProperty = string.Empty;
                                string propUrlClass = "0d";//获取当前请求href，Style
                                // q_property holds the filters already chosen as segments like
                                // "$%|3,%Red%|%", each naming a property id and a value wrapped in
                                // %; several segments are simply concatenated.
                                if (PageRequest.GetQueryString("q_property") != "")
                                {
                                    currentProperty = PageRequest.GetQueryString("q_property");//$%|||,%0%$%|||,%1%$%|||,%0%$%
                                }
                                // iTabsNum numbers property rows from 1 for the element ids
                                // Pro-{row}-{col}; column 0 is the "all" entry and values use
                                // columns from 1.
                                int iTabsNum = 1;
                                int maxTabRow = 0;
                                //主循环属性（色彩、尺寸、型号）
                                for (int i = 0; i < dtProperty.Rows.Count; i++)
                                {
                                    //对当前请求Url经行分析提取每主项属性
                                    string oldClearUrl = string.Empty;
                                    // oldClearUrl1 becomes the q_property value for this row's
                                    // "all" link: the current filter with this property's segment
                                    // removed, or the current filter unchanged when this property
                                    // is not filtered.
                                    string oldClearUrl1 = string.Empty;
                                    if (!string.IsNullOrEmpty(currentProperty))
                                    {
                                        oldClearUrl1 = currentProperty;
                                        // Splitting on '|' turns "$%|3,%Red%|%" into "$%",
                                        // "3,%Red%" and "%"; only pieces with a comma carry a
                                        // property id before the comma.
                                        string[] productProperty = currentProperty.Split('|');
                                        foreach (var propTmp in productProperty)
                                        {
                                            if (propTmp.IndexOf(',') > -1)
                                            {
                                                string[] propertyValue = propTmp.Split(',');
                                                if (propertyValue[0] != string.Empty)
                                                {
                                                    if (propertyValue[0] == dtProperty.Rows[i]["id"].ToString())//获取第一个属性
                                                    {
                                                        // With current "$%|3,%Red%|%$%|5,%L%|%" and row id
                                                        // 3, removing "3,%Red%" gives "$%||%$%|5,%L%|%",
                                                        // which the next line collapses to "$%$%|5,%L%|%".
                                                        // Each match recomputes from currentProperty, so
                                                        // only the last matching piece is removed.
                                                        oldClearUrl = currentProperty.Replace(propTmp, "");//清空已经存在的分类
                                                        oldClearUrl = oldClearUrl.Replace("$%||%", "$%");//去除清空的||符号

                                                    }
                                                }

                                            }
                                        }
                                    }
                                    // If clearing leaves only "$%", the value is still non-empty
                                    // and is used, so the link carries q_property=$%.
                                    if (!string.IsNullOrEmpty(oldClearUrl))
                                    {
                                        oldClearUrl1 = oldClearUrl;
                                    }

                                    // With no filter at all, the "all" link is Common.URL with an
                                    // empty argument.
                                    string propUrl = Common.URL("");
                                    if (!string.IsNullOrEmpty(oldClearUrl1))
                                    {
                                        propUrl = Common.URL("q_property=" + oldClearUrl1);
                                    }

                                    // The label cell shows the row's filed column; the "all" span
                                    // has column 0 and navigates to propUrl on click, while out
                                    // and move receive the id prefix, row and column.
                                    strProperty.Append("<ul class=\"brand-xz2\"><li><span style=\"font-weight:bold;color:#000000;font-size:12px\">" + dtProperty.Rows[i]["filed"].ToString() + "：</span><span id='Pro-" + iTabsNum + "-0'  onmouseout=\"javascript:out('Pro-','" + iTabsNum + "','0')\" onmousemove=\"javascript:move('Pro-','" + iTabsNum + "','0')\" onclick=\"javascript:window.location.href='" + propUrl + "';\" style=\"cursor:hand\">全部</span></li>");
                                    //明细数值循环
                                    int iRowNumTab = 1;

                                    // Values are split on '\n' and each is trimmed, which also
                                    // drops a trailing '\r'; a blank line still produces an entry
                                    // with empty text.
                                    foreach (string item in dtProperty.Rows[i]["datavalue"].ToString().Split('\n'))
                                    {

                                        string itemTmp = item.Trim();
                                        string oldSerialUrl = string.Empty;
                                        // Each value link starts from the full current filter, so
                                        // the choices for other properties are kept.
                                        string propUrl2 = currentProperty;

                                        if (!string.IsNullOrEmpty(currentProperty))
                                        {

                                            #region
                                            //重新写Url
                                            propUrl2 = currentProperty;

                                            string[] urlattrFilter = propUrl2.Split('|');
                                            foreach (var attrItem in urlattrFilter)
                                            {
                                                if (attrItem.IndexOf(',') > -1)
                                                {
                                                    string[] splitItem = attrItem.Split(',');
                                                    if (splitItem[0] != string.Empty)
                                                    {
                                                        if (splitItem[0] == dtProperty.Rows[i]["id"].ToString().ToString())//获取第一个属性
                                                        {

                                                            // When this property is already filtered, its piece
                                                            // is replaced by the new value: with current
                                                            // "$%|3,%Red%|%" and value Blue for id 3, the result
                                                            // is "$%|3,%Blue%|%".
                                                            oldSerialUrl = propUrl2.Replace(attrItem, dtProperty.Rows[i]["id"].ToString() + ",%" + itemTmp + "%");
                                                        }
                                                    }
                                                }
                                            }

                                            #endregion
                                        }
                                        if (!string.IsNullOrEmpty(oldSerialUrl))
                                        {
                                            propUrl2 = oldSerialUrl;
                                        }
                                        else
                                        {
                                            // Otherwise a new segment is appended: from an empty
                                            // filter, id 5 and value L give "$%|5,%L%|%"; from
                                            // "$%|3,%Red%|%" they give "$%|3,%Red%|%$%|5,%L%|%".
                                            propUrl2 = propUrl2 + "$%|" + dtProperty.Rows[i]["id"].ToString() + ",%" + itemTmp + "%|%";
                                        }


                                        // The value link replaces q_property with the rebuilt
                                        // filter through Common.URL.
                                        string geturl = Common.URL("q_property=" + propUrl2);
                                        strProperty.Append("<li>");
                                        // Every value span gets the class held in propUrlClass, so
                                        // a selected value is styled the same as the others here.
                                        strProperty.Append("<span id='Pro-" + iTabsNum + "-" + iRowNumTab + "' class=\"" + propUrlClass + "\" style=\"cursor:hand\" onmouseout=\"javascript:out('Pro-','" + iTabsNum + "','" + iRowNumTab + "')\" onmousemove=\"javascript:move('Pro-','" + iTabsNum + "','" + iRowNumTab + "')\" onclick=\"javascript:window.location.href='" + geturl + "';\">" + itemTmp + "</span>");
                                        strProperty.Append("</li>");
                                        iRowNumTab++;

                                    }
                                    // After the value loop, iRowNumTab is one past the last
                                    // column, so three values leave it at 4, which the TCount
                                    // hidden input below records.
                                    iTabsNum++;
                                    maxTabRow = iTabsNum - 1;
                                    // Hidden inputs Pro-{row}Value, Pro-{row}PO (starting at 0)
                                    // and Pro-{row}TCount are written for each row; maxTabRow
                                    // tracks the number of the last row written.
                                    strProperty.Append("<li><input id=\"Pro-" + maxTabRow + "Value\" type=\"hidden\" value=\"\" /><input id=\"Pro-" + maxTabRow + "PO\" type=\"hidden\" value=\"0\" /><input id=\"Pro-" + maxTabRow + "TCount\" type=\"hidden\" value=\"" + iRowNumTab + "\" /></li></ul>");
                                }
                                // Pro-TRowCount records how many property rows were written, for
                                // example 2 for two rows.
                                strProperty.Append("<input id=\"Pro-TRowCount\" type=\"hidden\" value=\"" + maxTabRow + "\" />");
                            }
                            // The builder is empty here only when the class has no property rows.
                            if (string.IsNullOrEmpty(strProperty.ToString()))
                            {
                                strProperty.Append("<ul class=\"brand-xz2\"><li>未找到相关筛选项。</li>");
                            }

                        }
                        else
                        {
                            strProperty.Append("<ul class=\"brand-xz2\"><li>未找到相关筛选项。</li>");
                        }

                        str = strProperty.ToString();
                        break;
                    // Lists product class navigation entries from ProductClassNav, stopping after
                    // the fifth, each linking to productlist with its nid as q_cid.
                    case "ProductClassNav":
                        #region 绑定商品分类导航
                        ProductClassNav cn = new ProductClassNav();
                        DataByPage cndata = cn.GetList();
                        if (cndata.DataReader != null)
                        {
                            int i = 0;
                            while (cndata.DataReader.Read())
                            {
                                string csty = "ProductClassNavStyle";
                                // The entry whose nid equals the current q_cid gets the
                                // ProductClassNavStyles class instead of ProductClassNavStyle.
                                if (PageRequest.GetQueryString("q_cid") == cndata.DataReader["nid"].ToString())
                                {
                                    csty = "ProductClassNavStyles";

                                }
                                i++;
                                str += "<li class='" + csty + "'><a href=\"" + Common.UrlStr("productlist", "q_cid=" + cndata.DataReader["nid"].ToString(), "product/") + "\">" + cndata.DataReader["name"].ToString() + "</a></li>";
                                // The count is checked after appending, so at most five items are
                                // written; with eight classes the loop ends once i reaches 5.
                                if (i >= 5) {
                                    break;
                                }
                            }
                        }
                        // The reader is disposed whether or not rows were read; the bank and
                        // search branches handle DataByPage the same way.
                        cndata.Dispose();
                        cndata = null;
                        #endregion

                        break;
                    case "SwitchStation":
                        #region 切换城市

                        // When IsCloseStation is true, the current Substation's CityName is shown
                        // with a link that opens controls/area.aspx in an iframe dialog of 550 by
                        // 340; otherwise a fixed label is shown.
                        if (syspa.IsCloseStation == true)
                        {
                            Substation substation = new Substation();
                            str = "<font size=\"+1\"><strong>" + substation.CityName + "</strong></font><br><a href=# onClick=\"openWithIframe('选择城市','" + syspa.DummyPaht + "controls/area.aspx',550,340);\" class=\"black\">切换城市</a>";
                        }
                        else
                        {
                            str = "<span style='color:#FFFFFF'>分站</span>";
                        }

                        #endregion

                        break;
                    // Renders every questionnaire with quest_appearance=1, latest end time first,
                    // and under each one the questions whose questionId equals its Questid.
                    case "WebSurvey":

                        #region 问卷调查
                        PelneLor.BLL.Accessories.Questionnaire quesnaire = new PelneLor.BLL.Accessories.Questionnaire();
                        List<PelneLor.Model.Accessories.Questionnaire> findNaireInfoModel = quesnaire.GetAll(" 1=1 and quest_appearance=1 order by quest_endtime desc");
                        for (int i = 0; i < findNaireInfoModel.Count; i++)
                        {
                            PelneLor.BLL.Accessories.Question question = new PelneLor.BLL.Accessories.Question();
                            // The questionnaire id is joined into the where text as a number taken
                            // from the model.
                            List<PelneLor.Model.Accessories.Question> model = question.GetAll(" 1=1 and questionId=" + findNaireInfoModel[i].Questid);

                            #region 问题循环

                            // Each question becomes a clickable title, handled by showorhidden
                            // with the question id and path, followed by a table whose id is the
                            // question id.
                            foreach (PelneLor.Model.Accessories.Question qtitle in model)
                            {
                                str += "<dt> <label style='cursor:hand' onClick=\"javascript:showorhidden(" + qtitle.Id + ",'" + syspa.DummyPaht + "')\">&nbsp;&nbsp;<b>" + qtitle.QuestionContent + "</b></label><dt>";//显示男题头

                                str += "<table id='" + qtitle.Id + "' style='display:block;width:96%' >";

                                // Types 1 and 2 get a text box named hd{id} and a reply button
                                // calling tphd; types 3, 4 and 6 get option lists; any other type
                                // gets an empty table.
                                if (qtitle.QuestionType == 1 || qtitle.QuestionType == 2)
                                {
                                    str += "<tr><td><input id='hd' name='hd" + qtitle.Id + "' type='text' /></td></tr>";
                                    str += "<tr><td><input id='Button1' onClick=\"javascript:tphd(" + qtitle.Id + ",'" + syspa.DummyPaht + "')\"  type='button' value='我要回复' /></td></tr>";
                                }
                                else if (qtitle.QuestionType == 3)
                                {

                                    // QuestionDiscription holds options separated by '|', and each
                                    // option's text is the part before its first comma;
                                    // "Yes,0|No,0" yields the options Yes and No.
                                    string[] dc = qtitle.QuestionDiscription.Split('|');
                                    // ii numbers the options from 1, so the submitted value is the
                                    // option's 1-based position.
                                    int ii = 0;

                                    #region 单选题
                                    foreach (string DC in dc)
                                    {
                                        string tempDC = DC;
                                        ii++;
                                        string DCname = tempDC.Split(',')[0];
                                        // The radio buttons share the group name dx{id}, so only
                                        // one option can be chosen per question.
                                        str += "<tr><td><input type=\"radio\"  id='dx' name='dx" + qtitle.Id + "' value=\"" + ii + "\">" + DCname + "</td></tr>";
                                    }
                                    #endregion
                                    // The two image labels call tptj to submit and tpck to view,
                                    // both with the question id and path.
                                    str += "<tr><td><label style='cursor:hand' onClick=\"javascript:tptj(" + qtitle.Id + ",'" + syspa.DummyPaht + "')\" > <img alt='' src=\"images/button_img1.jpg\" border='0' /></label><label style='cursor:hand' onClick=\"javascript:tpck(" + qtitle.Id + ",'" + syspa.DummyPaht + "')\" > <img alt='' src=\"images/button_img2.jpg\" border='0' /></label></td></tr>";

                                }
                                else if (qtitle.QuestionType == 4)
                                {
                                    #region 多选题
                                    string[] dc = qtitle.QuestionDiscription.Split('|');
                                    int ii = 0;
                                    foreach (string dx in dc)
                                    {
                                        string tempDx = dx;
                                        ii++;
                                        string dxname = tempDx.Split(',')[0];
                                        // The checkboxes share the name dxs{id}, which allows
                                        // several choices; they are submitted through tpdx.
                                        str += "<tr><td><input type=\"checkbox\" name=\"dxs" + qtitle.Id + "\" value=\"" + ii + "\">" + dxname + "</td></tr>";
                                    }
                                    #endregion

                                    str += "<tr><td><label style='cursor:hand' onClick=\"javascript:tpdx(" + qtitle.Id + ",'" + syspa.DummyPaht + "')\" > <img alt='' src=\"images/button_img1.jpg\" border='0' /></label><label style='cursor:hand' onClick=\"javascript:tpck(" + qtitle.Id + ",'" + syspa.DummyPaht + "')\" > <img alt='' src=\"images/button_img2.jpg\" border='0' /></label></td></tr>";

                                }
                                else if (qtitle.QuestionType == 6)
                                {

                                    #region 排序题
                                    string[] dc = qtitle.QuestionDiscription.Split('|');
                                    int ii = 0;
                                    foreach (string DC in dc)
                                    {
                                        string tempDC = DC;

                                        ii++;
                                        string DCname = tempDC.Split(',')[0];
                                        // Type 6 also uses radio buttons, grouped as sf{id} and
                                        // submitted through tpsf.
                                        str += "<tr><td><input type=\"radio\"  id='dx' name='sf" + qtitle.Id + "' value=\"" + ii + "\">" + DCname + "</td></tr>";

                                    }
                                    #endregion

                                    str += "<tr><td><label style='cursor:hand' onClick=\"javascript:tpsf(" + qtitle.Id + ",'" + syspa.DummyPaht + "')\" > <img alt='' src=\"images/button_img1.jpg\" border='0' /></label><label style='cursor:hand' onClick=\"javascript:tpck(" + qtitle.Id + ",'" + syspa.DummyPaht + "')\" > <img alt='' src=\"images/button_img2.jpg\"border='0' /></label></td></tr>";


                                }
                                // Every question table is closed here, including the empty ones
                                // for unhandled types.
                                str += "</table>";
                            }

                            #endregion

                        }

                        #endregion

                        break;
                    // Shows the confirmation for the order named by the OrderId query value, with
                    // totals and a payment area chosen by the order's payment setting.
                    case "OrderPayment"://订单生成提示，根据取值OrderId
                        string ordersid = PageRequest.GetQueryString("OrderId");
                        PelneLor.BLL.Order.Orders ods = new PelneLor.BLL.Order.Orders();
                        PelneLor.Model.Order.Orders odsmodel = ods.GetModel(ordersid);
                        // An order with a UserId is shown only to the member whose session
                        // MemberName matches it; otherwise it is treated as missing and the
                        // failure message below is returned. Orders with an empty UserId are shown
                        // to any visitor.
                        if (odsmodel != null && !string.IsNullOrEmpty(odsmodel.UserId) && (HttpContext.Current.Session["MemberName"] == null || HttpContext.Current.Session["MemberName"].ToString() != odsmodel.UserId))
                        {
                            odsmodel = null;
                        }
                        System.Text.StringBuilder sb_bd = new System.Text.StringBuilder();
                        if (odsmodel != null)
                        {
                            sb_bd.Append("<table cellspacing=\"0\" cellpadding=\"0\" width=\"100%\" align=\"center\" border=\"0\">");
                            sb_bd.Append("<tbody>");
                            sb_bd.Append("<tr>");
                            sb_bd.Append("<td height=\"30\">恭喜，您的订单提交成功！</td>");
                            sb_bd.Append("</tr>");
                            sb_bd.Append("<tr>");
                            sb_bd.Append("<td height=\"30\">您的订单号为：<font color=\"#ff0000\"><strong>" + odsmodel.OrderId + "</strong></font></td>");
                            sb_bd.Append("</tr>");
                            sb_bd.Append(" <tr>");
                            sb_bd.Append("<td height=\"30\">请牢记您的订单号，以便查询订单付款状态及发货信息！</td>");
                            sb_bd.Append("</tr>");
                            sb_bd.Append("<tr>");
                            // The fee is FactPrice minus TotalPrice, shown with two decimals:
                            // FactPrice 105.50 and TotalPrice 100 display as 105.50 and 5.50.
                            sb_bd.Append("<td height=\"30\">您需要支付的货款金额为：<font color=\"#ff0000\">" + Convert.ToDouble(odsmodel.FactPrice).ToString("f2") + "</font>&nbsp;&nbsp;元，货款金额含支付手续费：" + (double.Parse((odsmodel.FactPrice).ToString()) - double.Parse((odsmodel.TotalPrice).ToString())).ToString("f2") + "元；配送费：" + odsmodel.Courier + "元。</td>");
                            sb_bd.Append("</tr>");
                            sb_bd.Append("<tr>");
                            #region 支付方式
                            string paymentHtml = string.Empty;
                            string paymentType = string.Empty;
                            PelneLor.BLL.SystemInfo.TerraceManage tm = new PelneLor.BLL.SystemInfo.TerraceManage();
                            // PaymentType is converted to an int id for TerraceManage; when no
                            // record is found, both the payment text and its markup stay empty.
                            PelneLor.Model.SystemInfo.TerraceManage tminfo = tm.GetModelById(Convert.ToInt32(odsmodel.PaymentType));
                            if (tminfo != null)
                            {
                                // Tmgarden selects the payment kind: 1 to 3 link to gateway pages
                                // under onlinepayment/, 4 lists bank accounts for offline transfer
                                // and 5 pays from the member's balance; any other value leaves the
                                // area empty.
                                switch (tminfo.Tmgarden)
                                {
                                    case 1:

                                        #region 财付通
                                        paymentType = "财付通支付";
                                        // The amount uses the format "####.##", which drops
                                        // trailing zeros and a leading zero: 105.50 becomes
                                        // "105.5", 100 becomes "100" and 0.5 becomes ".5".
                                        paymentHtml = "<a  target=\"_blank\" href=\"" + syspa.DummyPaht + "onlinepayment/tenpay/md5_pay.aspx?MerchantId=" + tminfo.Tmseller + "&MD5Key=" + tminfo.Tmkey + "&&UserID=" + tminfo.Tmaccount + "&OrdersID=" + odsmodel.OrderId + "&TotalPrice=" + Convert.ToDecimal(odsmodel.FactPrice).ToString("####.##") + "\"><img src='" + syspa.DummyPaht + "images/yxs_cft.gif' border='0'></a>";

                                        #endregion

                                        break;
                                    case 2:

                                        #region 支付宝
                                        paymentType = "支付宝支付";
                                        // Porttype chooses among three page variants: "1" the
                                        // Default page, "2" the alipaydefault page with delivery
                                        // data, and anything else the Default3 page.
                                        if (tminfo.Porttype == "1")
                                        {
                                            paymentHtml = "<a  target=\"_blank\" href=\"" + syspa.DummyPaht + "onlinepayment/Alipay/Default.aspx?MerchantId=" + tminfo.Tmseller + "&MD5Key=" + tminfo.Tmkey + "&TotalPrice=" + Convert.ToDecimal(odsmodel.FactPrice).ToString("####.##") + "&UserID=" + tminfo.Tmaccount + "&OrdersID=" + odsmodel.OrderId + "\"><img src='" + syspa.DummyPaht + "images/yxs_zfb.gif' border='0'></a>";
                                        }
                                        else if (tminfo.Porttype == "2")
                                        {
                                            PelneLor.BLL.SystemInfo.PostArea pa = new PelneLor.BLL.SystemInfo.PostArea();
                                            // The PostArea record is looked up with the same
                                            // PaymentType id; if none is found, paymentHtml stays
                                            // empty.
                                            PelneLor.Model.SystemInfo.PostArea pai = pa.GetModelID(Convert.ToInt32(odsmodel.PaymentType));
                                            if (pai != null)
                                            {
                                                OrderProduct op = new OrderProduct();
                                                System.Data.DataTable opdt = op.GetListOrderProduct(odsmodel.Id.ToString());
                                                int opdtcount = 0;
                                                if (opdt.Rows.Count > 0)
                                                {
                                                    for (int i = 0; i < opdt.Rows.Count; i++)
                                                    {
                                                        // ProdNum is the sum of ProNum over the order's
                                                        // product rows; rows of 2 and 3 give 5.
                                                        opdtcount += Convert.ToInt32(opdt.Rows[i]["ProNum"].ToString());
                                                    }

                                                }

                                                // DeliverMode comes from pai.Deliverymode, and
                                                // ProdNum carries the item count summed above.
                                                paymentHtml = "<a  target=\"_blank\" href=\"" + syspa.DummyPaht + "onlinepayment/Alipay2/alipaydefault.aspx?MerchantId=" + tminfo.Tmseller + "&MD5Key=" + tminfo.Tmkey + "&TotalPrice=" + Convert.ToDecimal(odsmodel.FactPrice).ToString("####.##") + "&UserID=" + tminfo.Tmaccount + "&OrdersID=" + odsmodel.OrderId + "&DeliverMode=" + ((pai != null) ? pai.Deliverymode.ToString() : "0") + "&ProdNum=" + opdtcount + "\"><img src='" + syspa.DummyPaht + "images/yxs_zfb.gif' border='0'></a>";
                                            }
                                        }
                                        else
                                        {
                                            paymentHtml = "<a  target=\"_blank\" href=\"" + syspa.DummyPaht + "onlinepayment/Alipay3/Default3.aspx?MerchantId=" + tminfo.Tmseller + "&MD5Key=" + tminfo.Tmkey + "&TotalPrice=" + Convert.ToDecimal(odsmodel.FactPrice).ToString("####.##") + "&UserID=" + tminfo.Tmaccount + "&OrdersID=" + odsmodel.OrderId + "\"><img src='" + syspa.DummyPaht + "images/yxs_zfb.gif' border='0'></a>";
                                        }
                                        #endregion

                                        break;
                                    case 3:

                                        #region 网银
                                        paymentType = "网银支付";
                                        paymentHtml = "<a  target=\"_blank\" href=\"" + syspa.DummyPaht + "onlinepayment/chinabank/Send.aspx?MerchantId=" + tminfo.Tmseller + "&MD5Key=" + tminfo.Tmkey + "&UserID=" + tminfo.Tmaccount + "&TotalPrice=" + Convert.ToDecimal(odsmodel.FactPrice).ToString("####.##") + "&OrdersID=" + odsmodel.OrderId + "\"><img src='" + syspa.DummyPaht + "images/chinabank.gif' border=0></a>";


                                        #endregion

                                        break;
                                    case 4://线下购买
                                        #region 线下购买
                                        paymentType = "线下支付(请点击您要确认转账/存现的银行)";
                                        System.Text.StringBuilder OfflineBank = new System.Text.StringBuilder();
                                        System.Text.StringBuilder SiteOfflineBank = new System.Text.StringBuilder();
                                        BankAccount ba = new BankAccount();
                                        DataByPage obdp = null;
                                        // When IsPayMentWebOperation is true, the site's own
                                        // accounts (bank_putouttypeid=0) are listed; otherwise the
                                        // order's seller decides.
                                        if (syspa.IsPayMentWebOperation == true)
                                        {
                                            obdp = ba.GetList(" [order by] bank_id asc ", 10, " and bank_putouttypeid=0");
                                        }
                                        else
                                        {
                                            string saleUserType = odsmodel.SaleUserType;
                                            string SaleUserID = odsmodel.SaleUserID;
                                            // A SaleUserType of "0" also selects the site's
                                            // accounts; any other value selects accounts with
                                            // bank_putouttypeid=1 that belong to SaleUserID.
                                            if (saleUserType == "0")
                                            {
                                                obdp = ba.GetList(" [order by] bank_id asc ", 10, " and bank_putouttypeid=0");
                                            }
                                            else
                                            {
                                                int saleUserNo;
                                                // A SaleUserID that does not parse leaves saleUserNo
                                                // at 0, so the filter becomes bank_putoutID=0.
                                                int.TryParse(SaleUserID, out saleUserNo);
                                                obdp = ba.GetList(" [order by] bank_id asc ", 10, " and bank_putouttypeid=1 and bank_putoutID=" + saleUserNo + ""); ;
                                            }

                                        }


                                        OfflineBank.Append("<table class=\"PaymentOption\" border=\"0\" cellspacing=\"1\" cellpadding=\"1\">");
                                        OfflineBank.Append("<tr>");
                                        // With a null reader, a single message cell is written
                                        // instead of accounts.
                                        if (obdp.DataReader != null)
                                        {
                                            int i = 1;
                                            while (obdp.DataReader.Read())
                                            {
                                                OfflineBank.Append("<td>");
                                                // An account without a bank_icon falls back to
                                                // images/NaughtImages.gif.
                                                string bankIcon = syspa.DummyPaht + "images/NaughtImages.gif";
                                                if (!string.IsNullOrEmpty(obdp.DataReader["bank_icon"].ToString()))
                                                {
                                                    bankIcon = syspa.DummyPaht + "" + obdp.DataReader["bank_icon"].ToString();
                                                }
                                                OfflineBank.Append("<div class='bankPaymentOption'>");
                                                OfflineBank.Append("<ul>");
                                                // Clicking an account sends the order's internal Id,
                                                // not its OrderId number, together with the bank_id
                                                // to the Downline handler.
                                                OfflineBank.Append("<li><a href='" + syspa.DummyPaht + "filehandle/dealwith_order_info.ashx?type=Downline&orderId=" + odsmodel.Id + "&bankId=" + obdp.DataReader["bank_id"].ToString() + "'><img src=\"" + bankIcon + "\" style=\"cursor:hand\" border=\"0\" width=\"142px\" height=\"43px\" /></a></li>");
                                                OfflineBank.Append("<li><span>帐号：</span>" + obdp.DataReader["bank_number"].ToString() + "</li>");
                                                OfflineBank.Append("<li><span>户名：</span>" + obdp.DataReader["bank_name"].ToString() + "</li>");
                                                OfflineBank.Append("</ul>");
                                                OfflineBank.Append("</div>");

                                                OfflineBank.Append("</td>");
                                                // A row is closed after every fourth account: six
                                                // accounts give a row of four and a row of two, and
                                                // exactly four ends with an empty row.
                                                if (i % 4 == 0)
                                                {
                                                    OfflineBank.Append("</tr><tr>");
                                                }
                                                i++;

                                            }
                                        }
                                        else
                                        {
                                            OfflineBank.Append("<td>本站未设置银行支付，请联系本站客服，谢谢！</td>");
                                        }
                                        OfflineBank.Append("</tr>");
                                        OfflineBank.Append("</table>");
                                        // The reader is disposed once all rows are read, before
                                        // the markup is stored in paymentHtml.
                                        obdp.Dispose();
                                        paymentHtml = OfflineBank.ToString();
                                        #endregion
                                        break;
                                    case 5:
                                        #region 余额支付
                                        paymentType = "余额支付";
                                        paymentHtml = "<div class=\"BalanceOfPayments\"><ul>";
                                        // Balance payment needs a member order; an empty UserId
                                        // gets a login prompt instead.
                                        if (!string.IsNullOrEmpty(odsmodel.UserId))
                                        {
                                            MemberAccount memberAccount = new MemberAccount();
                                            PelneLor.Model.Member.MemberAccount memberInfo = memberAccount.GetModel(odsmodel.UserId);
                                            // If no account record is found for the member, the
                                            // list stays empty apart from its wrapper.
                                            if (memberInfo != null)
                                            {
                                                // Capital 80 against FactPrice 105.5 takes this
                                                // branch and shows a login button; a Capital of
                                                // 105.5 or more shows both amounts and a confirm
                                                // button.
                                                if (memberInfo.Capital < odsmodel.FactPrice)
                                                {
                                                    paymentHtml += "<li>您的余额不是，请登录会员中心进行支付，谢谢！</li>";
                                                    paymentHtml += "<li><input type=\"button\" name=\"BalanceOfPayments_Ok\" id=\"BalanceOfPayments_Ok\" onclick=\"window.location.href='" + syspa.DummyPaht + "membercenter/login.aspx'\" value=\"确认\" /></li>";
                                                }
                                                else
                                                {
                                                    paymentHtml += "<li>您的订单金额：" + Convert.ToDouble(odsmodel.FactPrice).ToString("f2") + "元，账户余额：" + Convert.ToDouble(memberInfo.Capital).ToString("f2") + "元</li>";
                                                    // The confirm button passes the order Id, member
                                                    // name, FactPrice and order number to the
                                                    // BalanceOfPayments handler; here FactPrice is
                                                    // written with default formatting, not "f2".
                                                    paymentHtml += "<li><input type=\"button\" name=\"BalanceOfPayments_Ok1\" id=\"BalanceOfPayments_Ok1\" onclick=\"window.location.href='" + syspa.DummyPaht + "filehandle/dealwith_order_info.ashx?type=BalanceOfPayments&orderId=" + odsmodel.Id + "&userName=" + odsmodel.UserId + "&payMoney=" + odsmodel.FactPrice + "&orderNo=" + odsmodel.OrderId + "'\" value=\"确认支付\" /></li>";
                                                }
                                            }
                                        }
                                        else
                                        {
                                            paymentHtml += "<li>您是匪名用户（非会员）购买该商品，请登录会员中心进行支付，谢谢！</li>";
                                            paymentHtml += "<li><input type=\"button\" name=\"BalanceOfPayments_Ok\" id=\"BalanceOfPayments_Ok\" onclick=\"window.location.href='" + syspa.DummyPaht + "membercenter/login.aspx'\" value=\"确认\" /></li>";
                                        }
                                        paymentHtml += "</ul></div>";
                                        #endregion
                                        break;
                                    default:

                                        break;
                                }
                            }

                            // The payment kind text is empty when no case above set it.
                            sb_bd.Append("<td height=\"30\">支付方式：" + paymentType + "</td>");
                            #endregion

                            sb_bd.Append("</tr>");
                            sb_bd.Append("<tr>");
                            sb_bd.Append("<td>" + paymentHtml + "</td>");
                            sb_bd.Append("</tr>");
                            sb_bd.Append("<tr><td><span style=\"font-weight:bold;font-size:14px\">还差一步，请尽快付款，付款后请务必进入订单中心填写付款确认</span></td></tr>");
                            sb_bd.Append("</tbody>");
                            sb_bd.Append("</table>");
                            str = sb_bd.ToString();
                        }
                        else
                        {
                            // Returned both when the order does not exist and when it belongs to
                            // another member.
                            str = "订单生成失败!";
                        }
                        break;
                    // Lists visible top searches (isshow=1) in ascending sort order, each linking
                    // to productsearchlist with its name as q_proname and followed by a separator,
                    // the last one included.
                    case "TopSearches":
                        #region  绑定热门排行查询
                        Top_Searches ts = new Top_Searches();
                        DataByPage tsdata = ts.GetList("[order by] sort asc", 20, " and isshow=1");
                        if (tsdata.DataReader != null)
                        {
                            while (tsdata.DataReader.Read())
                            {
                                str += "<a href='" + syspa.DummyPaht + "product/productsearchlist.aspx?q_proname=" + tsdata.DataReader["name"].ToString() + "'>" + tsdata.DataReader["name"].ToString() + "</a>&nbsp;| &nbsp;";
                            }
                        }
                        tsdata.Dispose();
                        #endregion

                        break;


                    default:
                        break;
                }
                #endregion

                #endregion
            }
            // Every branch leaves its markup in str; the ProductProperty branch copies it from its
            // builder at the end.
            return str;
        }


    }

}
