/*
 * Turns a stored shop page template into finished HTML by expanding three kinds of markup in turn.
 * GetAnalysisContent loads the active template text for a page ID, then alternates
 * PelneLor_ReplaceDynamicTag, which swaps {#...#} tags for the output of shop rendering helpers,
 * with GetResultStr, which expands {@YX_...} custom labels, system labels and <!--$...$-->
 * data-list labels. A data-list label names a table, a row count, columns, where and order clauses
 * and an optional pager block, and its body is repeated once per database row with column tokens
 * filled in by GetItemValue. No state is kept between calls apart from the static regex patterns,
 * while the current request supplies cookie and query-string values.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Linq;
using System.Data.SqlClient;
using PelneLor.Common;
using PelneLor.Model;
using PelneLor.BLL;
using PelneLor.DBUtility;

namespace PelneLor.TemplateAction
{
    /// <summary>
    /// 动态模板标签替换
    /// </summary>
    public class PelneLor_ShopTemplateReplace
    {
        #region  正则
        /// <summary>
        /// 预定义内容标签正则表达式
        /// </summary>
        private static Regex rx = new Regex(@"(?<AllLabel>\<!--\$(?<label>.*?)\$--\>)", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>
        /// 匹配自定义标签
        /// </summary>
        private static Regex cusrx = new Regex(@"(?<CustomName>\{@YX_\w+\})", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>
        /// 翻页页面
        /// </summary>
        private static string pageItem = @"(?<AllPagerStr>\<\$\>[\s\S]*?(?<Pager>\<pager(2)?\((?<PageSize>\b\d+\b)(\,(?<PagerStyle>\b\d+\b))?\)?\>)[\s\S]*?\<\/\$\>)";

        /// <summary>
        /// 自定义表项
        /// </summary>
        private static string rxItem = @"\[\*(?<TableName>.*)\*\]";

        /// <summary>
        /// 获取体现方式与表名
        /// </summary>
        private static string VItem = @"\{(?<Total>\b\d+\b)?(\((?<VValue>\b\d+\b)\))?[\s\S]*?(where\((?<Wheres>.*)\))?[\s\S]?(order\<(?<OrderName>.*)\>)?\}";

        /// <summary>
        /// 解析参数表
        /// </summary>
        private static Regex queryStringParamItem = new Regex(@"@(?<QSPItem>[_a-zA-Z]+)@", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>
        /// 字段列正则
        /// </summary>
        private static string rxItemPat = @"(?<ItemName>\[(?<HName>\w+)(\((?<PValue>\b\d+\b)?\))?\])?";

        /// <summary>
        /// 字段列检测
        /// </summary>
        private static Regex rxItemColumn = new Regex(rxItemPat, RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);
        #endregion
        /// <summary>
        /// Returns the expanded HTML of the active template for _channelId, or an empty string when
        /// no row matches or the query fails.
        /// </summary>
        public static string GetAnalysisContent(int _channelId)
        {


            // Starts empty so that a failed or empty query skips all later expansion and the
            // method returns "".
            string contentTemp = "";
            // Any failure while reading or doing the first replacement is swallowed; contentTemp
            // then holds whatever was assigned last, which may be raw template text if the failure
            // came after it was read.
            try
            {
                // Only rows with STState=1 are read for the given page ID.
                string sql = "select STContent from PelneLor_ShopTemplates where STPageID=" + _channelId + " and STState=1";
                SqlDataReader rdr = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, sql, null);
                // Each row overwrites contentTemp, so when several rows match only the last row's
                // content survives.
                while (rdr.Read())
                {
                    contentTemp = rdr[0].ToString();
                    // First dynamic-tag pass, done while the reader is still open.
                    contentTemp = PelneLor_ReplaceDynamicTag(contentTemp);
                }
                rdr.Close();
            }
            catch
            {
            }
            // Guarding on empty also keeps GetResultStr's null return for empty input from ever
            // reaching the caller.
            if (!string.IsNullOrEmpty(contentTemp))
            {
                GetStringData sData = new GetStringData();
                // Further dynamic-tag pass after the one done while reading, so tags emitted by
                // the helpers' own output are also replaced.
                contentTemp = PelneLor_ReplaceDynamicTag(contentTemp);
                // Exceptions from custom-label lookup propagate out of this method, because these
                // calls sit outside the try above.
                contentTemp = GetResultStr(contentTemp);

                // The second round exists because GetResultStr can turn escaped <IN>/<T>/<D>
                // markup in row data into new list labels, and helpers can emit tags; this round
                // expands what the first round produced, while anything produced by the final
                // GetResultStr is left as is.
                contentTemp = PelneLor_ReplaceDynamicTag(contentTemp);
                contentTemp = GetResultStr(contentTemp);
            }

            return contentTemp;
        }

        /// <summary>
        /// 动态模板替换标签
        /// </summary>
        /// <param name="temp"></param>
        /// <returns></returns>
        public static string PelneLor_ReplaceDynamicTag(string temp)
        {
            // 此方法为一个正则匹配{#标签#}内字符串
            string matchString = @"{#(.*?)#}";//定义要匹配的复杂类型字符
            // Matches are collected once from the original text and replacements are then applied
            // to the builder by text, not by position.
            StringBuilder updateTemp = new StringBuilder();
            updateTemp.Append(temp);
            MatchCollection matches = Regex.Matches(updateTemp.ToString(), matchString);
            // StringBuilder.Replace replaces every occurrence, so when the same tag appears twice
            // the first match renders all copies and the later match still calls its helper but
            // finds nothing left to replace.
            foreach (Match match in matches)
            {
                DynamicTag Shop_dynamicTag = new DynamicTag();
                ShopTemplate shopTemplate = new ShopTemplate();
                string matchstr = "";
                matchstr = match.ToString();
                // For "{#ShopAuction*a,b,3,c#}" strInx is 2 and strIndex points at "#}", giving
                // the inner text "ShopAuction*a,b,3,c".
                int strInx = matchstr.ToString().IndexOf("{#") + 2;//真实标签字符串的开头
                int strIndex = matchstr.ToString().IndexOf("#}");//真实标签字符串的末尾
                // Substring never returns null, so the branch depends only on whether the tag
                // contains '*': starred tags carry parameters, the rest are matched whole below.
                if (matchstr.ToString().Substring(strInx, strIndex - strInx).ToString() != null && matchstr.IndexOf("*")!=-1)
                {
                    string str = matchstr.ToString().Substring(strInx, strIndex - strInx);
                    // Only the first two '*' segments are used; anything after a second '*' is
                    // ignored.
                    string[] ssq = str.Split('*');
                    string strLabelName = ssq[0].ToString();//真实标签名称部分
                    string stemp = ssq[1].ToString();//真实标签属性部分
                    // Splits the parameter part on commas; this call sits outside the try, but a
                    // null result only fails once the switch indexes it, and that failure is
                    // caught below.
                    string[] strTagIDArray = GetTagID(stemp);
                    try
                    {
                        // Label names not listed here fall through and leave the tag text in the
                        // page unchanged.
                        switch (strLabelName)
                        {
                            #region 商城5 2016
                            //商城头部底部
                            case "Shop_headOrbottom":
                                // Expects one integer parameter.
                                updateTemp = updateTemp.Replace(matchstr.Trim(), shop.Shop_headAndbottom(Convert.ToInt32(strTagIDArray[0])));
                                break;
                            //商品分类
                            case "PelneLor_ProClass":
                                // Expects nine comma-separated values in this order: four
                                // integers, three strings, then two integers; missing values or
                                // non-numeric integers throw and are reported below.
                                updateTemp = updateTemp.Replace(matchstr.Trim(), Shop_dynamicTag.PelneLor_ProClass(Convert.ToInt32(strTagIDArray[0]), Convert.ToInt32(strTagIDArray[1]), Convert.ToInt32(strTagIDArray[2]), Convert.ToInt32(strTagIDArray[3]), Convert.ToString(strTagIDArray[4]), Convert.ToString(strTagIDArray[5]), Convert.ToString(strTagIDArray[6]), Convert.ToInt32(strTagIDArray[7]), Convert.ToInt32(strTagIDArray[8])));
                                break;
                            //通栏商品
                            case "ShopProductCommunal":
                                // The last argument is the URL-decoded "Value" entry of the
                                // "PelneLor_Shop" cookie, so output can vary per visitor.
                                updateTemp = updateTemp.Replace(matchstr, shop.ShopProductCommunal(Convert.ToString(strTagIDArray[0]), Convert.ToString(strTagIDArray[1]), Convert.ToInt32(strTagIDArray[2]), Convert.ToString(strTagIDArray[3]), HttpUtility.UrlDecode(Cookies.getCookie("PelneLor_Shop", "Value"))));
                                break;
                            //特价促销
                            case "Shoptjcx":
                                // Also passes the "tj" query-string value, which is null when the
                                // request has no such parameter.
                                updateTemp = updateTemp.Replace(matchstr, shop.Shoptjcx(Convert.ToString(strTagIDArray[0]), Convert.ToString(strTagIDArray[1]), Convert.ToInt32(strTagIDArray[2]), Convert.ToString(strTagIDArray[3]), HttpUtility.UrlDecode(Cookies.getCookie("PelneLor_Shop", "Value")), System.Web.HttpContext.Current.Request.QueryString["tj"]));
                                break;
                            //商品留言
                            case "shoplylist":
                                updateTemp = updateTemp.Replace(matchstr, shop.shoplylist(Convert.ToString(strTagIDArray[0]), Convert.ToString(strTagIDArray[1])));
                                break;
                            //团购秒杀
                            case "ShopGroupBuy":
                                // Expects five values, the third an integer.
                                updateTemp = updateTemp.Replace(matchstr, shop.ShopGroupBuy(Convert.ToString(strTagIDArray[0]), Convert.ToString(strTagIDArray[1]), Convert.ToInt32(strTagIDArray[2]), Convert.ToString(strTagIDArray[3]), Convert.ToString(strTagIDArray[4])));
                                break;
                            //商拍列表
                            case "ShopAuction":
                                updateTemp = updateTemp.Replace(matchstr, shop.ShopAuction(Convert.ToString(strTagIDArray[0]), Convert.ToString(strTagIDArray[1]), Convert.ToInt32(strTagIDArray[2]), Convert.ToString(strTagIDArray[3])));
                                break;
                            //热门品牌
                            case "ProBrandList":
                                // The second value must be an integer.
                                updateTemp = updateTemp.Replace(matchstr, PelneLor_ProBrand.ProBrandList(Convert.ToString(strTagIDArray[0]), Convert.ToInt32(strTagIDArray[1]), Convert.ToString(strTagIDArray[2]), Convert.ToString(strTagIDArray[3])));
                                break;
                            //商城箱式分类
                            case "shopxs":
                                updateTemp = updateTemp.Replace(matchstr, shop.shopxs(Convert.ToInt32(strTagIDArray[0])));
                                break;
                            case "PelneLor_ClassForSearch":
                                // Expects one integer parameter.
                                updateTemp = updateTemp.Replace(matchstr.Trim(), Shop_dynamicTag.PelneLor_ClassForSearch(Convert.ToInt32(strTagIDArray[0])));
                                break;
                            //商品通用分页
                            case "ShopProductCommunalss":
                                // Takes the same arguments as Shoptjcx: four tag values, the shop
                                // cookie value and the "tj" query-string value.
                                updateTemp = updateTemp.Replace(matchstr, shop.ShopProductCommunalss(Convert.ToString(strTagIDArray[0]), Convert.ToString(strTagIDArray[1]), Convert.ToInt32(strTagIDArray[2]), Convert.ToString(strTagIDArray[3]), HttpUtility.UrlDecode(Cookies.getCookie("PelneLor_Shop", "Value")), System.Web.HttpContext.Current.Request.QueryString["tj"]));
                                break;

                            #endregion
                        }
                    }
                    catch (Exception err)
                    {
                        // The error text is written straight into the current response and the tag
                        // is left unreplaced, so one bad tag does not stop the remaining tags from
                        // being processed.
                        HttpContext.Current.Response.Write("PelneLor_ReplaceDynamicTag，可能您的" + strLabelName + "标签参数对应出现错误，导致动态替换用户书写的标签出错！" + err.Message);
                    }
                }
                else
                {
                    // Unstarred tags are compared by their full text including braces; any other
                    // unstarred tag stays in the output as written.
                    switch (matchstr)
                    {
                        //风格选择
                        case "{#Style#}":
                            updateTemp = updateTemp.Replace(matchstr, shop.ShopStyle()); break;
                        //会员和购物车信息
                        case "{#MemberStateInfo#}":
                            updateTemp = updateTemp.Replace(matchstr, PelneLor_Other.MemberState()); break;
                        //友情链接
                        case "{#PelneLor_yqlj#}":
                            updateTemp = updateTemp.Replace(matchstr, PelneLor_Other.PelneLor_yqlj()); break;
                        //热门导行
                        case "{#PelneLor_spdaoxing#}":
                            updateTemp = updateTemp.Replace(matchstr, PelneLor_Other.PelneLor_rmdaoxing()); break;
                        //商城公用内容页                           
                        case "{#ShopContent#}":
                            updateTemp = updateTemp.Replace(matchstr, shop.shopContent()); break;
                        //商城介绍
                        case "{#ShopCompany#}":
                            updateTemp = updateTemp.Replace(matchstr, shop.shopjs()); break;
                    }
                }
            }
            return updateTemp.ToString();
        }

        /// <summary>
        /// Returns null for null or empty input; otherwise expands custom labels, then system
        /// labels, then data-list labels, in that order, so list labels are found in text where the
        /// first two kinds are already replaced.
        /// </summary>
        public static string GetResultStr(string _input)
        {
            if (!String.IsNullOrEmpty(_input))
            {
                string retStr = _input;
                // Each distinct {@YX_name} match is replaced everywhere at once, since
                // String.Replace replaces all occurrences.
                MatchCollection cusmatch = cusrx.Matches(retStr);
                foreach (Match m in cusmatch)
                {
                    if (!String.IsNullOrEmpty(m.Value))
                    {
                        try
                        {
                            retStr = retStr.Replace(m.Value, CustomData.GetCusLabelVal(m.Value));
                        }
                        catch (Exception ce)
                        {
                            // Lookup failures are rethrown rather than turned into warning text,
                            // unlike list-label failures below.
                            throw ce;
                        }
                    }
                }
                retStr = SystemLable.GetSysInfoStr(retStr);
                // Numbers the warning blocks written for broken list labels, counting from 1
                // within this call.
                int i = 1;
                // Each label runs from "<!--$" to the nearest following "$-->", and Singleline
                // lets a label span several lines.
                MatchCollection mc = rx.Matches(retStr);
                foreach (Match ma in mc)
                {
                    // The table name is everything between the first "[*" and the last "*]" in the
                    // label, mapped through GetTBLName.
                    string TableName = Regex.Match(ma.Groups["label"].Value, rxItem).Groups["TableName"].ToString();
                    // For a label containing "{10(2)where(cid=@cid@)order<id desc>}", Total is
                    // "10", VValue is "2", Wheres is "cid=@cid@" and OrderName is "id desc"; with
                    // no "{...}" part all four are empty.
                    string Total = Regex.Match(ma.Groups["label"].Value, VItem).Groups["Total"].ToString();
                    string VValue = Regex.Match(ma.Groups["label"].Value, VItem).Groups["VValue"].ToString();
                    string Wheres = Regex.Match(ma.Groups["label"].Value, VItem).Groups["Wheres"].ToString();
                    string tblName = tblNameList.GetTBLName(TableName);
                    string whereValue = tblNameList.GetWhere(Wheres, tblName);
                    // Collects the names of @name@ tokens in the where clause; "cid=@cid@ and
                    // t=@tp@" gives ",cid,tp", trimmed to "cid,tp" below, and a repeated token is
                    // listed twice.
                    MatchCollection sMatch = queryStringParamItem.Matches(whereValue);
                    string newParams = "";
                    StringBuilder newParamsBuilder = new StringBuilder();
                    foreach (Match mi in sMatch)
                    {
                        string _nv = mi.Groups["QSPItem"].Value;
                        if (!String.IsNullOrEmpty(_nv))
                        {
                            newParamsBuilder.Append("," + _nv);
                        }
                    }
                    newParams = newParamsBuilder.ToString();
                    if (!String.IsNullOrEmpty(newParams)) newParams = newParams.Substring(1);
                    whereValue = tblNameList.GetQueryStringParams(whereValue, newParams);
                    // The page number is read through the same helper; if "@page@" comes back
                    // unchanged the page defaults to 1.
                    string page = tblNameList.GetQueryStringParams("@page@", "page");
                    if (page.Equals("@page@")) page = "1";
                    string OrderName = Regex.Match(ma.Groups["label"].Value, VItem).Groups["OrderName"].ToString();
                    // For a body containing "<$>Prev <pager2(20,1)> Next</$>", AllPagerStr is the
                    // whole block, Pager is "<pager2(20,1)>", PageSize is "20" and PagerStyle is
                    // "1".
                    string AllPagerStr = Regex.Match(ma.Groups["label"].Value, pageItem).Groups["AllPagerStr"].ToString();
                    string Pager = Regex.Match(ma.Groups["label"].Value, pageItem).Groups["Pager"].ToString();
                    string PageSize = Regex.Match(ma.Groups["label"].Value, pageItem).Groups["PageSize"].ToString();
                    string PagerStyle = Regex.Match(ma.Groups["label"].Value, pageItem).Groups["PagerStyle"].ToString();

                    // Only style "1" selects numbered pager text; any other or missing style
                    // becomes "0", the plain pager text.
                    if (PagerStyle != "1") PagerStyle = "0";
                    string factValue = "";
                    OrderName = tblNameList.GetWhere(OrderName, tblName);
                    string tempLabel = (string)ma.Groups["label"].Value.Clone();
                    string tempAllLabel = (string)ma.Groups["AllLabel"].Value.Clone();
                    // Stripping the table and "{...}" parts leaves the per-row template, which
                    // still holds the column tokens and any pager block.
                    tempLabel = Regex.Replace(tempLabel, rxItem, "");
                    tempLabel = Regex.Replace(tempLabel, VItem, "");
                    // Defaults: five rows, and no <br> grouping.
                    if (String.IsNullOrEmpty(Total)) Total = "5";
                    if (String.IsNullOrEmpty(VValue)) VValue = "0";
                    string queryColList = "";
                    StringBuilder queryCols = new StringBuilder();
                    string hIndex = "";
                    StringBuilder hIndexColls = new StringBuilder();
                    string strValue = "";
                    string resultStr = "";
                    // The column pattern is wholly optional, so it also yields empty matches; only
                    // those with a bracketed name are kept. "[Title(20)]" adds ",Title" to the
                    // query columns and ",[Title(20)]" to the token list.
                    MatchCollection cMatch = rxItemColumn.Matches(ma.Groups["label"].Value);
                    foreach (Match mx in cMatch)
                    {
                        string colName = mx.Groups["ItemName"].Value;
                        if (!String.IsNullOrEmpty(colName))
                        {
                            queryCols.Append("," + mx.Groups["HName"].Value);
                            hIndexColls.Append("," + colName);
                        }
                    }
                    queryColList = queryCols.ToString();
                    hIndex = hIndexColls.ToString();
                    // The list must be longer than two characters, so a label whose only column
                    // has a one-letter name, or that has no columns, is left in the output
                    // untouched, while labels that pass but fail a later check are replaced by an
                    // empty string.
                    if (queryColList.Length > 2)
                    {
                        if (!String.IsNullOrEmpty(queryColList.Substring(1)))
                        {
                            strValue = queryColList.Substring(1);
                            if (!String.IsNullOrEmpty(strValue))
                            {
                                if (!String.IsNullOrEmpty(tblName))
                                {
                                    // Both a key column and a mapped column list are needed before
                                    // any query runs.
                                    string keyName = tblNameList.GetKeyName(tblName);
                                    string rep2 = tblNameList.GetColName(strValue, tblName);
                                    if (!String.IsNullOrEmpty(rep2) && !String.IsNullOrEmpty(keyName))
                                    {
                                        StringBuilder valueResult = new StringBuilder();
                                        try
                                        {
                                            DataSelect ds = new DataSelect();
                                            DataRowCollection rows = null;
                                            // Without a pager, Total rows are fetched; with
                                            // "pager2" PageSelect gets a sort flag of 1 when the
                                            // order text contains "desc" and 0 otherwise; any
                                            // other pager uses the paged GetData overload.
                                            if (String.IsNullOrEmpty(PageSize))
                                            {
                                                rows = ds.GetData(tblName, rep2, Total, whereValue, OrderName).Tables[0].Rows;
                                            }
                                            else
                                            {
                                                if (Pager.Contains("pager2"))
                                                {
                                                    if (OrderName.Contains("desc")) OrderName = "1"; else OrderName = "0";
                                                    // A non-numeric page value or page size throws here
                                                    // and is turned into a warning block by the catch
                                                    // below.
                                                    rows = ds.PageSelect(tblName, rep2, keyName, Int32.Parse(PageSize), Int32.Parse(page), Int32.Parse(OrderName), whereValue).Tables[0].Rows;
                                                }
                                                else
                                                {
                                                    rows = ds.GetData(tblName, Int32.Parse(page), Int32.Parse(PageSize), rep2, keyName, whereValue, OrderName).Tables[0].Rows;
                                                }

                                                // The pager HTML is built once per label from
                                                // GetUrl, in numbered or plain form according to
                                                // PagerStyle.
                                                string url = tblNameList.GetUrl();
                                                if (PagerStyle == "0")
                                                {
                                                    factValue = ds.PageText(url);
                                                }
                                                else
                                                {
                                                    factValue = ds.PageTextNumember(url);
                                                }
                                            }
                                            if (rows.Count > 0)
                                            {
                                                int j = 1;
                                                foreach (DataRow row in rows)
                                                {
                                                    string resultInfo = "";
                                                    // Every row except the last has the pager block
                                                    // removed, so with three rows only the third copy
                                                    // keeps it and the pager appears once, after the
                                                    // list.
                                                    if (rows.Count == 1 || j == rows.Count)
                                                    {
                                                        resultInfo = tempLabel;
                                                    }
                                                    else
                                                    {
                                                        resultInfo = (string)tempLabel.Clone();
                                                        try
                                                        {
                                                            // With no pager block AllPagerStr is empty and
                                                            // String.Replace throws ArgumentException, which the
                                                            // empty catch absorbs.
                                                            resultInfo = resultInfo.Replace(AllPagerStr, "");
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                    // Each column token such as "[Title(20)]" is
                                                    // replaced throughout the row copy by its value for
                                                    // this row.
                                                    string[] mm = hIndex.Substring(1).Split(',');
                                                    foreach (string s in mm)
                                                    {
                                                        resultInfo = resultInfo.Replace(s, GetItemValue(s, row, strValue, tblName));
                                                    }

                                                    valueResult.Append(resultInfo);
                                                    // With VValue 4 and ten rows, a <br> is appended
                                                    // after rows 4 and 8.
                                                    if (VValue != "0")
                                                    {
                                                        if (j % Int32.Parse(VValue) == 0)
                                                        {
                                                            valueResult.Append("<br>");
                                                        }
                                                    }
                                                    j++;
                                                }
                                            }
                                        }
                                        catch
                                        {
                                            // Any failure while querying or filling rows appends a
                                            // numbered warning that shows the whole original
                                            // label; rows appended before the failure stay in
                                            // front of it.
                                            string tgg = "<br>==start==警告" + i + "(此标签存在错误)!请更改源模板!==\n" + (string)tempAllLabel.Clone() + "<br>\n==end=====================\n<br>";
                                            valueResult.Append(tgg);
                                            i++;
                                        }
                                        resultStr = valueResult.ToString();
                                        // Inside the kept pager block the pager tag is swapped for
                                        // the pager HTML and the <$> and </$> markers are dropped;
                                        // with no pager block these replacements throw on the
                                        // empty search text and are skipped.
                                        string newTemp = (string)AllPagerStr.Clone();
                                        try
                                        {
                                            newTemp = newTemp.Replace(Pager, factValue);
                                        }
                                        catch
                                        {
                                        }
                                        newTemp = newTemp.Replace("<$>", "");
                                        newTemp = newTemp.Replace("</$>", "");
                                        try
                                        {
                                            resultStr = resultStr.Replace(AllPagerStr, newTemp);
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            // Row values can carry escaped markup: <IN>...</IN>
                                            // becomes <!--$...$-->, <T> and <E> become [ ], <D>
                                            // becomes { }, which rebuilds list labels for the next
                                            // GetResultStr pass in GetAnalysisContent.
                                            if (resultStr.Contains("<IN>"))
                                            {
                                                resultStr = resultStr.Replace("<IN>", "<!--$").Replace("</IN>", "$-->").Replace("<T>", "[").Replace("</T>", "]").Replace("<E>", "[").Replace("</E>", "]").Replace("<D>", "{").Replace("</D>", "}");
                                            }
                                        }
                                        catch
                                        {
                                        }


                                    }
                                }
                            }
                        }
                        // Replaces every occurrence of this label's exact text, so identical
                        // labels are all filled with the same result.
                        retStr = retStr.Replace(ma.Value, resultStr);
                    }


                }
                return retStr;
            }
            return null;
        }


        #region


        /// <summary>
        /// Resolves one column token for one row: the token's name and the query column list are
        /// both mapped through GetColName, and the row value is read only when the mapped name is
        /// in the mapped list; otherwise, or when any argument is empty, "" is returned.
        /// </summary>
        private static string GetItemValue(string _itemLabel, DataRow _row, string _colList, string _tblName)
        {
            string resultVal = "";
            string _rxv = "";
            if (!String.IsNullOrEmpty(_itemLabel) && !String.IsNullOrEmpty(_colList) && !String.IsNullOrEmpty(_tblName))
            {
                _rxv = Regex.Match(_itemLabel, rxItemPat).Groups["HName"].Value;
                string _sv = Regex.Match(_itemLabel, rxItemPat).Groups["PValue"].Value;
                string strList = tblNameList.GetColName(_colList, _tblName);
                _rxv = tblNameList.GetColName(_rxv, _tblName);
                foreach (string s in strList.Split(','))
                {
                    if (_rxv.Equals(s))
                    {
                        resultVal = _row[_rxv].ToString();
                        break;
                    }
                }
                // A length in the token truncates long values: with "[Title(5)]" and "Hello World"
                // the result is "Hello...".
                if (!String.IsNullOrEmpty(_sv))
                {
                    if (resultVal.Length > Int32.Parse(_sv))
                    {
                        resultVal = resultVal.Substring(0, Int32.Parse(_sv)) + "...";
                    }
                }
            }
            return resultVal;
        }

        //将传递过来的字符串转换为参数数组
        #endregion
        public static string[] GetTagID(string stemp)
        {
            string[] StagID = null;
            try
            {
                if (stemp != "")
                {
                    StagID = stemp.Split(',');
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return StagID;
        }
    }
}
