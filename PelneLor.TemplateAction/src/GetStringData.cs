/*
 * Expands template text into HTML by replacing labels with values from custom-label lookups,
 * system info and database rows. Each public method makes one pass over its input: {@YX_...}
 * custom labels first, then system labels, then every <!--$ ... $--> data label. A data label is
 * parsed with the regex fields into a table, a row count, a filter, an order, an optional pager
 * block and [Field] placeholders. The table and columns are resolved through tblNameList, rows
 * come from a new DataSelect, and the label body is repeated once per row with each placeholder
 * filled by GetItemValue. A label that fails while fetching or rendering becomes a numbered
 * warning block in the output instead of an exception, and no state outlives a call apart from the
 * regex fields.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using System.Data;
using System.Text;

namespace PelneLor.TemplateAction
{

    /// <summary>
    /// 数据标签 GetStringData 的摘要说明
    /// </summary>
    public class GetStringData
    {

        /// <summary>
        /// 匹配所有数据标签
        /// </summary>
        private Regex rx = new Regex(@"(?<AllLabel>\<!--\$(?<label>.*?)\$--\>)"
        , RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// 匹配所有自定义标签
        /// </summary>
        private Regex cusrx = new Regex(@"(?<CustomName>\{@YX_\w+\})"
        , RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// 匹配所有分页标签
        /// </summary>
        private string pageItem = @"(?<AllPagerStr>\<\$\>[\s\S]*?(?<Pager>\<pager(2)?\((?<PageSize>\b\d+\b)(\,(?<PagerStyle>\b\d+\b))?\)?\>)[\s\S]*?\<\/\$\>)";

        /// <summary>
        /// rxItem为取表名
        /// </summary>
        private string rxItem = @"\[\*(?<TableName>.*)\*\]";
        /// <summary>
        /// 匹配表名相关的设置
        /// </summary>
        private string VItem = @"\{(?<Total>\b\d+\b)?(\((?<VValue>\b\d+\b)\))?[\s\S]*?(where\((?<Wheres>.*)\))?[\s\S]?(order\<(?<OrderName>.*)\>)?\}";
        /// <summary>
        /// 取QueryString参数
        /// </summary>
        private Regex queryStringParamItem = new Regex(@"@(?<QSPItem>[_a-zA-Z]+)@"
        , RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// 匹配字段相关信息
        /// </summary>
        private Regex rxItemColumn = new Regex(rxItemPat
        , RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);

        /// <summary>
        /// Static because the instance field rxItemColumn is built from it and static initializers
        /// run before instance ones; GetItemValue also uses the string directly to split one
        /// placeholder into HName and PValue.
        /// </summary>
        static string rxItemPat = @"(?<ItemName>\[(?<HName>\w+)(\((?<PValue>\b\d+\b)?\))?\])?";
        /// <summary>
        /// 此方法供后台调用
        /// </summary>
        /// <param name="_input">输入字符串</param>
        /// <returns>返回由数据库映射的内容</returns>
        public string GetResultStr1(string WebConfig,string _input)
        {
            // Returns null for null or empty input, otherwise the text after all three label
            // passes. WebConfig is handed only to the three-argument tblNameList.GetColName when
            // the select list is resolved; every other step matches the single-argument
            // GetResultStr.
            if (!string.IsNullOrEmpty(_input))
            {
                // outstr is reassigned at every step; each MatchCollection below was taken from an
                // earlier string, which is why every replacement goes by matched text and never by
                // position.
                string outstr = _input;
                MatchCollection matchc = cusrx.Matches(outstr);
                // String.Replace swaps every occurrence, so a custom label written twice is
                // resolved on its first match and its later match finds nothing left to replace.
                foreach (Match mat in matchc)
                {
                    if (!string.IsNullOrEmpty(mat.Value))
                    {
                        try
                        {
                            outstr = outstr.Replace(mat.Value, CustomData.GetCusLabelVal(mat.Value));
                        }
                        catch (Exception _e)
                        {
                            // A failing lookup writes the exception into the current HTTP response
                            // and leaves that label in the text; the loop carries on with the next
                            // label.
                            HttpContext.Current.Response.Write(_e);
                        }
                    }
                }
                // System labels are expanded after custom ones, so a custom value may itself hold
                // system labels, and before the data pass, so both kinds can feed text into data
                // labels.
                outstr = SystemLable.GetSysInfoStr(outstr);
                // FKtbl numbers the warning blocks written for failing data labels within this
                // call: the first failure shows 1, the second 2, and so on.
                int FKtbl = 1;
                // Labels are matched on the text as it stands after the custom and system passes;
                // labels produced later by the <IN> rewrite are not in this collection and stay
                // unexpanded until the result is passed through again.
                MatchCollection matchs = rx.Matches(outstr);
                foreach (Match m in matchs)
                {
                    string tablename = Regex.Match(m.Groups["label"].Value, rxItem).Groups["TableName"].ToString();//表名标签
                    string total = Regex.Match(m.Groups["label"].Value, VItem).Groups["Total"].ToString();//每次输出条数
                    string vvalue = Regex.Match(m.Groups["label"].Value, VItem).Groups["VValue"].ToString();//换行次数
                    string wheres = Regex.Match(m.Groups["label"].Value, VItem).Groups["Wheres"].ToString();//筛选条件
                    // tblNameList maps the table name from the label to the one used in queries,
                    // and that mapped name is then passed when resolving both the filter and the
                    // order text.
                    string tblName = tblNameList.GetTBLName(tablename);//表名
                    string where = tblNameList.GetWhere(wheres, tblName);//筛选条件
                    // Example: a clause "cid=@cid@ and t=@type@" gives ",cid,type" in the builder
                    // and "cid,type" after the leading comma is cut; with no placeholders PVs
                    // stays empty.
                    MatchCollection mQSP = queryStringParamItem.Matches(where);
                    string PVs = "";
                    StringBuilder qsp = new StringBuilder();
                    foreach (Match qspItem in mQSP)
                    {
                        string PV = qspItem.Groups["QSPItem"].Value;
                        if (!string.IsNullOrEmpty(PV))
                        {
                            qsp.Append("," + PV);
                        }
                    }
                    PVs = qsp.ToString();
                    if (!string.IsNullOrEmpty(PVs)) PVs = PVs.Substring(1);
                    where = tblNameList.GetQueryStringParams(where, PVs);
                    // The page number goes through the same tblNameList call with the placeholder
                    // "@page@" and the name "page"; if the call hands the placeholder back
                    // unchanged, page 1 is used. It is parsed only on paged labels, where a
                    // non-numeric value ends in the warning block.
                    string page = tblNameList.GetQueryStringParams("@page@", "page");
                    if (page.Equals("@page@")) page = "1";
                    string orderNameList = Regex.Match(m.Groups["label"].Value, VItem).Groups["OrderName"].ToString(); ;//排列顺序
                    // An empty allPage means the label has no pager block; pager, PageSize and
                    // PagerStyle are then empty too and the label is fetched unpaged with total
                    // rows.
                    string allPage = Regex.Match(m.Groups["label"].Value, pageItem).Groups["AllPagerStr"].ToString();//分页标签整体字符串
                    string pager = Regex.Match(m.Groups["label"].Value, pageItem).Groups["Pager"].ToString();//分页标签 例 <pager(10)>
                    string PageSize = Regex.Match(m.Groups["label"].Value, pageItem).Groups["PageSize"].ToString();//取PageSize
                    string PagerStyle = Regex.Match(m.Groups["label"].Value, pageItem).Groups["PagerStyle"].ToString();//取PagerStyle
                    // Only an explicit style 1 selects PageTextNumember; no style or any other
                    // number becomes "0" and selects PageText.
                    if (PagerStyle != "1")
                    {
                        PagerStyle = "0";
                    }
                    string paging = "";//取分页字符
                    // The order text is resolved against the table like the filter; on pager2
                    // labels it is later cut down to an order flag.
                    orderNameList = tblNameList.GetWhere(orderNameList, tblName);
                    // TBLItem becomes the per-row template: the inner label text without its table
                    // and settings blocks, while field placeholders and any pager block stay in
                    // it.
                    string TBLItem = (string)m.Groups["label"].Value.Clone();
                    // The full label with its <!--$ and $--> markers, echoed verbatim in the
                    // warning block if rendering fails.
                    string TBLItem1 = (string)m.Groups["AllLabel"].Value.Clone();//存储日志用

                    TBLItem = Regex.Replace(TBLItem, rxItem, "");
                    TBLItem = Regex.Replace(TBLItem, VItem, "");//先把表名和设置去掉再进行匹配

                    #region input预处理
                    if (string.IsNullOrEmpty(total))
                    {
                        // Without a count an unpaged label fetches 5 rows; on paged labels the
                        // count is ignored and PageSize rules.
                        total = "5";
                    }
                    if (string.IsNullOrEmpty(vvalue))
                    {
                        // Zero means no line breaks are inserted between rows.
                        vvalue = "0";
                    }
                    #endregion
                    string HTemplate = "";
                    StringBuilder HFItem = new StringBuilder();
                    string LTemplate = "";
                    StringBuilder LFItem = new StringBuilder();
                    string HOut = "";
                    string BOut = "";

                    // Example: body "<li>[Title(20)] [Date]</li>" gives HTemplate ",Title,Date"
                    // with bare names for column lookup and LTemplate ",[Title(20)],[Date]" with
                    // the exact placeholder text to replace; both keep the order of appearance.
                    MatchCollection HLItem = rxItemColumn.Matches(m.Groups["label"].Value);
                    foreach (Match mHL in HLItem)
                    {
                        string ItemName = mHL.Groups["ItemName"].Value;//字段标签
                        if (!string.IsNullOrEmpty(ItemName))
                        {
                            HFItem.Append("," + mHL.Groups["HName"].Value);
                            LFItem.Append("," + ItemName);
                        }
                    }
                    HTemplate = HFItem.ToString();
                    LTemplate = LFItem.ToString();

                    // Both lists start with a comma, so this test needs at least two characters of
                    // names: a lone one-letter field [a] gives ",a" of length 2 and is skipped. A
                    // label skipped here stays in the output as written; past this test it is
                    // always replaced, by an empty string if a later check fails.
                    if (HTemplate.Length > 2)
                    {
                        if (!string.IsNullOrEmpty(HTemplate.Substring(1)))
                        {
                            HOut = HTemplate.Substring(1);
                            if (!string.IsNullOrEmpty(HOut))
                            {
                                // Rendering needs a resolved table, a key column and a non-empty
                                // select list; lacking any of them, BOut stays empty and the label
                                // is removed.
                                if (!string.IsNullOrEmpty(tblName))
                                {
                                    string KeyName = tblNameList.GetKeyName(tblName);
                                    // The select list comes from the bare names, the table and
                                    // WebConfig; GetItemValue later maps each placeholder name
                                    // again to pick its value from the row.
                                    string colList = tblNameList.GetColName(WebConfig, HOut, tblName);
                                    if (!string.IsNullOrEmpty(colList) && !string.IsNullOrEmpty(KeyName))
                                    {
                                        // sb collects rendered rows; if an exception is raised
                                        // midway, the rows already appended stay and the warning
                                        // block follows them.
                                        StringBuilder sb = new StringBuilder();
                                        try
                                        {
                                            // One DataSelect serves one label; the pager HTML
                                            // below is asked from the same instance that ran the
                                            // paged query.
                                            DataSelect ds = new DataSelect();
                                            DataRowCollection dd = null;
                                            if (string.IsNullOrEmpty(PageSize))
                                            {
                                                // No pager block: fetch up to total rows by filter
                                                // and order text.
                                                dd = ds.GetData(tblName, colList, total, where, orderNameList).Tables[0].Rows;
                                            }
                                            else
                                            {
                                                // pager2 uses PageSelect, which takes the key column
                                                // and an order flag rather than order text: "desc"
                                                // anywhere in the order gives 1, anything else 0.
                                                // Example: "addtime desc" becomes 1, "addtime"
                                                // becomes 0.
                                                if (pager.Contains("pager2"))
                                                {
                                                    if (orderNameList.Contains("desc"))
                                                    {
                                                        orderNameList = "1";
                                                    }
                                                    else
                                                    {
                                                        orderNameList = "0";
                                                    }
                                                    dd = ds.PageSelect(tblName, colList, KeyName, int.Parse(PageSize), int.Parse(page), int.Parse(orderNameList), where).Tables[0].Rows;
                                                }
                                                else
                                                {
                                                    // Plain <pager(N)> pages through GetData with the
                                                    // key column and the order text as written.
                                                    dd = ds.GetData(tblName, int.Parse(page), int.Parse(PageSize), colList, KeyName, where, orderNameList).Tables[0].Rows;
                                                }
                                                // Pager HTML is built only on paged labels; on
                                                // unpaged ones paging stays empty.
                                                string url = tblNameList.GetUrl();
                                                if (PagerStyle == "0")
                                                {
                                                    paging = ds.PageText(url);
                                                }
                                                else
                                                {
                                                    paging = ds.PageTextNumember(url);
                                                }
                                            }

                                            // With no rows sb stays empty, so the label and its
                                            // pager block vanish from the output.
                                            if (dd.Count > 0)
                                            {
                                                // i counts rows from 1; it picks the row that keeps
                                                // the pager block and the rows after which line
                                                // breaks go.
                                                int i = 1;
                                                foreach (DataRow dr in dd)
                                                {
                                                    string tempTBLItem = "";
                                                    // Only the last row keeps the pager block, so the
                                                    // pager appears once, after the final row. Example
                                                    // with 3 rows: copies for rows 1 and 2 have the
                                                    // block cut out, row 3 keeps it.
                                                    if (dd.Count == 1 || i == dd.Count)
                                                    {
                                                        tempTBLItem = (string)TBLItem.Clone();
                                                    }
                                                    else
                                                    {
                                                        tempTBLItem = (string)TBLItem.Clone();
                                                        // With no pager block allPage is empty and
                                                        // String.Replace throws ArgumentException on an
                                                        // empty search string; the empty catch keeps the
                                                        // copy as it is.
                                                        try
                                                        {
                                                            tempTBLItem = tempTBLItem.Replace(allPage, "");
                                                        }
                                                        catch 
                                                        {
                                                        }
                                                    }
                                                    // Drops the leading comma and replaces each exact
                                                    // placeholder text with this row's value; Replace
                                                    // also covers repeats of one placeholder and
                                                    // placeholders inside the last row's pager block.
                                                    foreach (string hitem in LTemplate.Substring(1).Split(','))
                                                    {
                                                        tempTBLItem = tempTBLItem.Replace(hitem, GetItemValue(hitem, dr, HOut, tblName));
                                                    }
                                                    sb.Append(tempTBLItem);
                                                    // Example: vvalue 3 over 7 rows adds "<br>" after
                                                    // rows 3 and 6. The test compares with the string
                                                    // "0", so "00" passes it, and the modulo by zero
                                                    // then throws into the warning block.
                                                    if (vvalue != "0")
                                                    {
                                                        if (i % int.Parse(vvalue) == 0)
                                                        {
                                                            sb.Append("<br>");
                                                        }
                                                    }

                                                    i++;
                                                }
                                            }
                                        }
                                        catch
                                        {
                                            // Any exception from the query, a page parse or the
                                            // rendering lands here; the output gets a numbered
                                            // warning followed by the original label text.
                                            string Log_Err = "<br>" + "==start==警告" + FKtbl + "(此标签存在错误)!请更改源模板!==\n" + TBLItem1.Clone()
                                            + "<br>" + "\n" + "==end=====================\n" + "<br>";
                                            sb.Append(Log_Err);
                                            FKtbl++;
                                        }
                                        // This runs after a failure too, so the pager block is
                                        // still rendered into whatever sb holds.
                                        BOut = sb.ToString();
                                        // pager2 is the pager block with its <pager(...)> tag
                                        // swapped for the pager HTML and the <$> and </$> markers
                                        // stripped; it then replaces the raw block left in the
                                        // last row. With no pager block the guarded Replace calls
                                        // throw on the empty search string and their catches leave
                                        // the text unchanged.
                                        string pager2 = (string)allPage.Clone();
                                        try
                                        {
                                            pager2 = pager2.Replace(pager, paging);
                                        }
                                        catch { 
                                        }
                                        pager2 = pager2.Replace("<$>", "");
                                        pager2 = pager2.Replace("</$>", "");
                                        try
                                        {
                                            BOut = BOut.Replace(allPage, pager2);
                                        }
                                        catch 
                                        {
                                        }
                                        try
                                        {
                                            // Escaped markup in the rendered rows becomes live
                                            // label syntax: <IN> and </IN> turn into "<!--$" and
                                            // "$-->", <T> and <E> into square brackets, <D> into
                                            // braces. Example: "<IN><T>*News*</T></IN>" becomes
                                            // "<!--$[*News*]$-->". The new label is not expanded
                                            // in this call.
                                            if (BOut.Contains("<IN>"))
                                            {
                                                BOut = BOut.Replace("<IN>", "<!--$").Replace("</IN>", "$-->").
                                                    Replace("<T>", "[").Replace("</T>", "]").
                                                    Replace("<E>", "[").Replace("</E>", "]").
                                                    Replace("<D>", "{").Replace("</D>", "}");
                                            }
                                        }
                                        catch { 
                                        }
                                    }
                                }
                            }
                        }

                        // Replaces every occurrence of this exact label text, so an identical
                        // label elsewhere gets the same output and its own later match finds
                        // nothing to replace.
                        outstr = outstr.Replace(m.Value, BOut);
                    }
                }
                return outstr;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 此方法供前台调用
        /// </summary>
        /// <param name="_input">输入字符串</param>
        /// <returns>返回由数据库映射的内容</returns>
        public string GetResultStr(string _input)
        {
            // Same passes as GetResultStr1 without WebConfig: custom labels, system labels, then
            // data labels, with null returned for null or empty input. The select list comes from
            // the two-argument tblNameList.GetColName.
            if (!string.IsNullOrEmpty(_input))
            {
                string outstr = _input;
                MatchCollection matchc = cusrx.Matches(outstr);
                foreach (Match mat in matchc)
                {
                    if (!string.IsNullOrEmpty(mat.Value))
                    {
                        try
                        {
                            // The custom label text is the lookup key and the returned value is
                            // inserted as is, so it may hold system or data labels that the later
                            // passes expand.
                            outstr = outstr.Replace(mat.Value, CustomData.GetCusLabelVal(mat.Value));
                        }
                        catch (Exception _e)
                        {
                            HttpContext.Current.Response.Write(_e);
                        }
                    }
                }
                outstr = SystemLable.GetSysInfoStr(outstr);
                int FKtbl = 1;
                // Data labels are matched after both earlier passes, so labels built by custom or
                // system values are expanded here as well.
                MatchCollection matchs = rx.Matches(outstr);
                foreach (Match m in matchs)
                {
                    string tablename = Regex.Match(m.Groups["label"].Value, rxItem).Groups["TableName"].ToString();//表名标签
                    // Only the first settings block found in the label is read for count, line
                    // breaks, filter and order; any later block is still removed from the row
                    // template.
                    string total = Regex.Match(m.Groups["label"].Value, VItem).Groups["Total"].ToString();//每次输出条数
                    string vvalue = Regex.Match(m.Groups["label"].Value, VItem).Groups["VValue"].ToString();//换行次数
                    string wheres = Regex.Match(m.Groups["label"].Value, VItem).Groups["Wheres"].ToString();//筛选条件
                    string tblName = tblNameList.GetTBLName(tablename);//表名
                    string where = tblNameList.GetWhere(wheres, tblName);//筛选条件
                    MatchCollection mQSP = queryStringParamItem.Matches(where);
                    string PVs = "";
                    StringBuilder qsp = new StringBuilder();
                    foreach (Match qspItem in mQSP)
                    {
                        string PV = qspItem.Groups["QSPItem"].Value;
                        if (!string.IsNullOrEmpty(PV))
                        {
                            qsp.Append("," + PV);
                        }
                    }
                    PVs = qsp.ToString();
                    // PVs stays empty when the clause has no @name@ placeholder and is handed on
                    // empty.
                    if (!string.IsNullOrEmpty(PVs)) PVs = PVs.Substring(1);
                    where = tblNameList.GetQueryStringParams(where, PVs);
                    string page = tblNameList.GetQueryStringParams("@page@", "page");
                    if (page.Equals("@page@")) page = "1";
                    string orderNameList = Regex.Match(m.Groups["label"].Value, VItem).Groups["OrderName"].ToString(); ;//排列顺序
                    string allPage = Regex.Match(m.Groups["label"].Value, pageItem).Groups["AllPagerStr"].ToString();//分页标签整体字符串
                    string pager = Regex.Match(m.Groups["label"].Value, pageItem).Groups["Pager"].ToString();//分页标签 例 <pager(10)>
                    string PageSize = Regex.Match(m.Groups["label"].Value, pageItem).Groups["PageSize"].ToString();//取PageSize
                    string PagerStyle = Regex.Match(m.Groups["label"].Value, pageItem).Groups["PagerStyle"].ToString();//取PagerStyle
                    if (PagerStyle != "1")
                    {
                        PagerStyle = "0";
                    }
                    string paging = "";//取分页字符
                    orderNameList = tblNameList.GetWhere(orderNameList, tblName);
                    // Strings are immutable, so the Replace calls below build new strings and the
                    // match text kept in m stays intact for the final replacement.
                    string TBLItem = (string)m.Groups["label"].Value.Clone();
                    string TBLItem1 = (string)m.Groups["AllLabel"].Value.Clone();//存储日志用

                    TBLItem = Regex.Replace(TBLItem, rxItem, "");
                    TBLItem = Regex.Replace(TBLItem, VItem, "");//先把表名和设置去掉再进行匹配

                    #region input预处理
                    if (string.IsNullOrEmpty(total))
                    {
                        total = "5";
                    }
                    if (string.IsNullOrEmpty(vvalue))
                    {
                        vvalue = "0";
                    }
                    #endregion
                    string HTemplate = "";
                    StringBuilder HFItem = new StringBuilder();
                    string LTemplate = "";
                    StringBuilder LFItem = new StringBuilder();
                    string HOut = "";
                    string BOut = "";

                    // A placeholder written twice appears twice in both lists; its second turn
                    // finds the text already replaced in the row copy.
                    MatchCollection HLItem = rxItemColumn.Matches(m.Groups["label"].Value);
                    foreach (Match mHL in HLItem)
                    {
                        string ItemName = mHL.Groups["ItemName"].Value;//字段标签
                        if (!string.IsNullOrEmpty(ItemName))
                        {
                            HFItem.Append("," + mHL.Groups["HName"].Value);
                            LFItem.Append("," + ItemName);
                        }
                    }
                    HTemplate = HFItem.ToString();
                    LTemplate = LFItem.ToString();

                    if (HTemplate.Length > 2)
                    {
                        if (!string.IsNullOrEmpty(HTemplate.Substring(1)))
                        {
                            HOut = HTemplate.Substring(1);
                            if (!string.IsNullOrEmpty(HOut))
                            {
                                if (!string.IsNullOrEmpty(tblName))
                                {
                                    string KeyName = tblNameList.GetKeyName(tblName);
                                    // No WebConfig here; the two-argument overload resolves the
                                    // select list from the bare names and the table.
                                    string colList = tblNameList.GetColName(HOut, tblName);
                                    if (!string.IsNullOrEmpty(colList) && !string.IsNullOrEmpty(KeyName))
                                    {
                                        StringBuilder sb = new StringBuilder();
                                        try
                                        {
                                            DataSelect ds = new DataSelect();
                                            DataRowCollection dd = null;
                                            if (string.IsNullOrEmpty(PageSize))
                                            {
                                                // total is passed as text and is the default "5"
                                                // when the settings block gave no count.
                                                dd = ds.GetData(tblName, colList, total, where, orderNameList).Tables[0].Rows;
                                            }
                                            else
                                            {
                                                if (pager.Contains("pager2"))
                                                {
                                                    if (orderNameList.Contains("desc"))
                                                    {
                                                        orderNameList = "1";
                                                    }
                                                    else
                                                    {
                                                        orderNameList = "0";
                                                    }
                                                    // PageSize is digits by the pattern, while page is
                                                    // whatever the placeholder call returned; a value
                                                    // that fails int.Parse, or overflows it, ends in the
                                                    // warning block.
                                                    dd = ds.PageSelect(tblName, colList, KeyName, int.Parse(PageSize), int.Parse(page), int.Parse(orderNameList), where).Tables[0].Rows;
                                                }
                                                else
                                                {
                                                    dd = ds.GetData(tblName, int.Parse(page), int.Parse(PageSize), colList, KeyName, where, orderNameList).Tables[0].Rows;
                                                }
                                                string url = tblNameList.GetUrl();
                                                // Style "0" uses PageText and style "1"
                                                // PageTextNumember; both are given the same url from
                                                // tblNameList.GetUrl.
                                                if (PagerStyle == "0")
                                                {
                                                    paging = ds.PageText(url);
                                                }
                                                else
                                                {
                                                    paging = ds.PageTextNumember(url);
                                                }
                                            }

                                            if (dd.Count > 0)
                                            {
                                                int i = 1;
                                                foreach (DataRow dr in dd)
                                                {
                                                    string tempTBLItem = "";
                                                    // With a single row i is 1 and equals dd.Count, so
                                                    // that row is also the last and keeps the pager
                                                    // block.
                                                    if (dd.Count == 1 || i == dd.Count)
                                                    {
                                                        tempTBLItem = (string)TBLItem.Clone();
                                                    }
                                                    else
                                                    {
                                                        tempTBLItem = (string)TBLItem.Clone();
                                                        try
                                                        {
                                                            // The cut is by exact text, so the pager block must
                                                            // appear unchanged in the row template to be
                                                            // removed; the catch covers the empty allPage of
                                                            // unpaged labels.
                                                            tempTBLItem = tempTBLItem.Replace(allPage, "");
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                    // LTemplate is non-empty here because HTemplate
                                                    // passed the length test, so Substring(1) always has
                                                    // a leading comma to drop.
                                                    foreach (string hitem in LTemplate.Substring(1).Split(','))
                                                    {
                                                        tempTBLItem = tempTBLItem.Replace(hitem, GetItemValue(hitem, dr, HOut, tblName));
                                                    }
                                                    sb.Append(tempTBLItem);
                                                    if (vvalue != "0")
                                                    {
                                                        // Breaks count rows across the whole result: with
                                                        // vvalue 4 and 10 rows they fall after rows 4 and 8,
                                                        // and none follows the last row.
                                                        if (i % int.Parse(vvalue) == 0)
                                                        {
                                                            sb.Append("<br>");
                                                        }
                                                    }

                                                    i++;
                                                }
                                            }
                                        }
                                        catch
                                        {
                                            // The warning is only appended to the rendered output;
                                            // it carries the counter and the whole label text,
                                            // markers included.
                                            string Log_Err = "<br>" + "==start==警告" + FKtbl + "(此标签存在错误)!请更改源模板!==\n" + TBLItem1.Clone()
                                            + "<br>" + "\n" + "==end=====================\n" + "<br>";
                                            sb.Append(Log_Err);
                                            FKtbl++;
                                        }
                                        BOut = sb.ToString();
                                        // The two unguarded Replace calls on pager2 use non-empty
                                        // search strings and never throw; only the calls searching
                                        // for pager or allPage can meet an empty string.
                                        string pager2 = (string)allPage.Clone();
                                        try
                                        {
                                            pager2 = pager2.Replace(pager, paging);
                                        }
                                        catch
                                        {
                                        }
                                        pager2 = pager2.Replace("<$>", "");
                                        pager2 = pager2.Replace("</$>", "");
                                        try
                                        {
                                            BOut = BOut.Replace(allPage, pager2);
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            // Example: "<IN><E>Title</E></IN>" becomes
                                            // "<!--$[Title]$-->" and "<D>5</D>" becomes "{5}".
                                            if (BOut.Contains("<IN>"))
                                            {
                                                BOut = BOut.Replace("<IN>", "<!--$").Replace("</IN>", "$-->").
                                                    Replace("<T>", "[").Replace("</T>", "]").
                                                    Replace("<E>", "[").Replace("</E>", "]").
                                                    Replace("<D>", "{").Replace("</D>", "}");
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }

                        // A label that failed the length test never reaches this line and stays in
                        // the output as written.
                        outstr = outstr.Replace(m.Value, BOut);
                    }
                }
                // The result can still hold labels made by the <IN> rewrite; a second call expands
                // them.
                return outstr;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 此方法供前台调用
        /// </summary>
        /// <param name="_input">输入字符串</param>
        /// <param name="dyDic">自定义替换字符串</param>
        /// <returns>返回由数据库映射的内容</returns>
        public string GetResultStr(string _input, Dictionary<string, string> dyDic)
        {
            // Like GetResultStr(string) with one extra step: after custom labels and before system
            // labels, every "[$key$]" in the text is replaced by its dictionary value. A null
            // dyDic throws NullReferenceException once the custom labels are done.
            if (!string.IsNullOrEmpty(_input))
            {
                string outstr = _input;
                MatchCollection matchc = cusrx.Matches(outstr);
                foreach (Match mat in matchc)
                {
                    if (!string.IsNullOrEmpty(mat.Value))
                    {
                        try
                        {
                            // Custom labels are resolved before the dictionary step, so a custom
                            // value can contain "[$key$]" markers that the dictionary then fills.
                            outstr = outstr.Replace(mat.Value, CustomData.GetCusLabelVal(mat.Value));
                        }
                        catch (Exception _e)
                        {
                            HttpContext.Current.Response.Write(_e);
                        }
                    }
                }
                // Example: key "id" with value "42" turns every "[$id$]" into "42". The search is
                // ordinal and case-sensitive, and a null value removes the marker.
                foreach (var k in dyDic.Keys)
                {
                    outstr = outstr.Replace(string.Format("[${0}$]", k), dyDic[k]);
                }
                // System labels run after the dictionary step, so dictionary values may carry
                // system labels; both then feed the data pass, where a value can land in a table
                // name or a filter.
                outstr = SystemLable.GetSysInfoStr(outstr);
                int FKtbl = 1;
                MatchCollection matchs = rx.Matches(outstr);
                foreach (Match m in matchs)
                {
                    string tablename = Regex.Match(m.Groups["label"].Value, rxItem).Groups["TableName"].ToString();//表名标签
                    string total = Regex.Match(m.Groups["label"].Value, VItem).Groups["Total"].ToString();//每次输出条数
                    string vvalue = Regex.Match(m.Groups["label"].Value, VItem).Groups["VValue"].ToString();//换行次数
                    string wheres = Regex.Match(m.Groups["label"].Value, VItem).Groups["Wheres"].ToString();//筛选条件
                    string tblName = tblNameList.GetTBLName(tablename);//表名
                    string where = tblNameList.GetWhere(wheres, tblName);//筛选条件
                    // Placeholders in the filter are gathered only after the dictionary step, so a
                    // dictionary value can itself add @name@ placeholders.
                    MatchCollection mQSP = queryStringParamItem.Matches(where);
                    string PVs = "";
                    StringBuilder qsp = new StringBuilder();
                    foreach (Match qspItem in mQSP)
                    {
                        string PV = qspItem.Groups["QSPItem"].Value;
                        if (!string.IsNullOrEmpty(PV))
                        {
                            qsp.Append("," + PV);
                        }
                    }
                    PVs = qsp.ToString();
                    if (!string.IsNullOrEmpty(PVs)) PVs = PVs.Substring(1);
                    where = tblNameList.GetQueryStringParams(where, PVs);
                    // The page number is looked up again for each data label, so all paged labels
                    // in one call show the same page.
                    string page = tblNameList.GetQueryStringParams("@page@", "page");
                    if (page.Equals("@page@")) page = "1";
                    string orderNameList = Regex.Match(m.Groups["label"].Value, VItem).Groups["OrderName"].ToString(); ;//排列顺序
                    string allPage = Regex.Match(m.Groups["label"].Value, pageItem).Groups["AllPagerStr"].ToString();//分页标签整体字符串
                    string pager = Regex.Match(m.Groups["label"].Value, pageItem).Groups["Pager"].ToString();//分页标签 例 <pager(10)>
                    string PageSize = Regex.Match(m.Groups["label"].Value, pageItem).Groups["PageSize"].ToString();//取PageSize
                    string PagerStyle = Regex.Match(m.Groups["label"].Value, pageItem).Groups["PagerStyle"].ToString();//取PagerStyle
                    if (PagerStyle != "1")
                    {
                        PagerStyle = "0";
                    }
                    string paging = "";//取分页字符
                    orderNameList = tblNameList.GetWhere(orderNameList, tblName);
                    // The per-row template starts from the inner text, so the <!--$ and $-->
                    // markers never reach a row copy.
                    string TBLItem = (string)m.Groups["label"].Value.Clone();
                    string TBLItem1 = (string)m.Groups["AllLabel"].Value.Clone();//存储日志用

                    TBLItem = Regex.Replace(TBLItem, rxItem, "");
                    TBLItem = Regex.Replace(TBLItem, VItem, "");//先把表名和设置去掉再进行匹配

                    #region input预处理
                    if (string.IsNullOrEmpty(total))
                    {
                        total = "5";
                    }
                    if (string.IsNullOrEmpty(vvalue))
                    {
                        vvalue = "0";
                    }
                    #endregion

                    string HTemplate = "";
                    StringBuilder HFItem = new StringBuilder();
                    string LTemplate = "";
                    StringBuilder LFItem = new StringBuilder();
                    string HOut = "";
                    string BOut = "";

                    // Placeholder matching runs over the full inner text, not over TBLItem, so
                    // [word] forms anywhere in the label count as fields.
                    MatchCollection HLItem = rxItemColumn.Matches(m.Groups["label"].Value);
                    foreach (Match mHL in HLItem)
                    {
                        string ItemName = mHL.Groups["ItemName"].Value;//字段标签
                        if (!string.IsNullOrEmpty(ItemName))
                        {
                            HFItem.Append("," + mHL.Groups["HName"].Value);
                            LFItem.Append("," + ItemName);
                        }
                    }
                    HTemplate = HFItem.ToString();
                    LTemplate = LFItem.ToString();


                    // As in the other overloads, a label with no placeholder longer than one
                    // character is left in the output as written.
                    if (HTemplate.Length > 2)
                    {
                        if (!string.IsNullOrEmpty(HTemplate.Substring(1)))
                        {
                            HOut = HTemplate.Substring(1);
                            if (!string.IsNullOrEmpty(HOut))
                            {
                                if (!string.IsNullOrEmpty(tblName))
                                {
                                    string KeyName = tblNameList.GetKeyName(tblName);
                                    string colList = tblNameList.GetColName(HOut, tblName);
                                    if (!string.IsNullOrEmpty(colList) && !string.IsNullOrEmpty(KeyName))
                                    {
                                        StringBuilder sb = new StringBuilder();
                                        try
                                        {
                                            // Each data label opens its own DataSelect, so several
                                            // labels in one template run separate queries.
                                            DataSelect ds = new DataSelect();
                                            DataRowCollection dd = null;
                                            if (string.IsNullOrEmpty(PageSize))
                                            {
                                                dd = ds.GetData(tblName, colList, total, where, orderNameList).Tables[0].Rows;
                                            }
                                            else
                                            {
                                                if (pager.Contains("pager2"))
                                                {
                                                    // Only the word "desc" matters: an order with
                                                    // several columns gets a single flag, 1 if any of
                                                    // them says desc.
                                                    if (orderNameList.Contains("desc"))
                                                    {
                                                        orderNameList = "1";
                                                    }
                                                    else
                                                    {
                                                        orderNameList = "0";
                                                    }
                                                    dd = ds.PageSelect(tblName, colList, KeyName, int.Parse(PageSize), int.Parse(page), int.Parse(orderNameList), where).Tables[0].Rows;
                                                }
                                                else
                                                {
                                                    dd = ds.GetData(tblName, int.Parse(page), int.Parse(PageSize), colList, KeyName, where, orderNameList).Tables[0].Rows;
                                                }
                                                // The url and pager HTML are built only after a
                                                // paged query succeeds; a failure before this point
                                                // leaves paging empty.
                                                string url = tblNameList.GetUrl();
                                                if (PagerStyle == "0")
                                                {
                                                    paging = ds.PageText(url);
                                                }
                                                else
                                                {
                                                    paging = ds.PageTextNumember(url);
                                                }
                                            }

                                            if (dd.Count > 0)
                                            {
                                                int i = 1;
                                                foreach (DataRow dr in dd)
                                                {

                                                    string tempTBLItem = "";
                                                    // Every row copy starts from the same TBLItem, so
                                                    // values from one row never leak into the next.
                                                    if (dd.Count == 1 || i == dd.Count)
                                                    {
                                                        tempTBLItem = (string)TBLItem.Clone();
                                                    }
                                                    else
                                                    {
                                                        tempTBLItem = (string)TBLItem.Clone();
                                                        try
                                                        {
                                                            // Removing the block from all but the last copy
                                                            // keeps a single pager at the end of the list.
                                                            tempTBLItem = tempTBLItem.Replace(allPage, "");
                                                        }
                                                        catch 
                                                        {
                                                        }
                                                    }
                                                    // Each replacement goes through GetItemValue, which
                                                    // resolves column names again for every placeholder
                                                    // of every row.
                                                    foreach (string hitem in LTemplate.Substring(1).Split(','))
                                                    {
                                                        tempTBLItem = tempTBLItem.Replace(hitem, GetItemValue(hitem, dr, HOut, tblName));
                                                    }
                                                    sb.Append(tempTBLItem);
                                                    // Break counting restarts for each data label, since
                                                    // i is local to this label.
                                                    if (vvalue != "0")
                                                    {
                                                        if (i % int.Parse(vvalue) == 0)
                                                        {
                                                            sb.Append("<br>");
                                                        }
                                                    }

                                                    i++;
                                                }
                                            }
                                        }
                                        catch
                                        {
                                            // FKtbl grows only when a label fails, so warnings in
                                            // one output are numbered 1, 2, 3 in order of failure.
                                            string Log_Err = "<br>" + "==start==警告" + FKtbl + "(此标签存在错误)!请更改源模板!==\n" + TBLItem1.Clone()
                                            + "<br>" + "\n" + "==end=====================\n" + "<br>";
                                            sb.Append(Log_Err);
                                            FKtbl++;
                                        }
                                        BOut = sb.ToString();
                                        string pager2 = (string)allPage.Clone();
                                        try
                                        {
                                            // On unpaged labels pager and paging are both empty;
                                            // the Replace throws and pager2 keeps the raw block
                                            // text, which an empty allPage then cannot match.
                                            pager2 = pager2.Replace(pager, paging);
                                        }
                                        catch 
                                        {
                                        }
                                        pager2 = pager2.Replace("<$>", "");
                                        pager2 = pager2.Replace("</$>", "");
                                        try
                                        {
                                            BOut = BOut.Replace(allPage, pager2);
                                        }
                                        catch 
                                        {
                                        }
                                        try
                                        {
                                            // The rewrite is checked only for "<IN>"; rows holding
                                            // <T>, <E> or <D> without <IN> keep those tags as they
                                            // are.
                                            if (BOut.Contains("<IN>"))
                                            {
                                                BOut = BOut.Replace("<IN>", "<!--$").Replace("</IN>", "$-->").
                                                    Replace("<T>", "[").Replace("</T>", "]").
                                                    Replace("<E>", "[").Replace("</E>", "]").
                                                    Replace("<D>", "{").Replace("</D>", "}");
                                            }
                                        }
                                        catch 
                                        {
                                        }
                                    }
                                }
                            }
                        }

                        // Each label is replaced within the current outstr, which already holds
                        // the outputs of earlier labels; a later label's text placed by those
                        // outputs is replaced too.
                        outstr = outstr.Replace(m.Value, BOut);
                    }
                }
                return outstr;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 此方法供前台调用
        /// </summary>
        /// <param name="_input">输入字符串</param>
        /// <param name="dy">未使用</param>
        /// <returns>返回由数据库映射的内容</returns>
        public string GetResultStr(string _input, string dy)
        {
            // Runs the custom-label and data-label passes of GetResultStr(string) but never calls
            // SystemLable.GetSysInfoStr, so system labels stay in the result as written.
            if (!string.IsNullOrEmpty(_input))
            {
                string outstr = _input;
                MatchCollection matchc = cusrx.Matches(outstr);
                foreach (Match mat in matchc)
                {
                    if (!string.IsNullOrEmpty(mat.Value))
                    {
                        try
                        {
                            // Custom values are inserted without a system pass after them, so
                            // system labels in those values also stay unexpanded.
                            outstr = outstr.Replace(mat.Value, CustomData.GetCusLabelVal(mat.Value));
                        }
                        catch (Exception _e)
                        {
                            HttpContext.Current.Response.Write(_e);
                        }
                    }
                }
                // With no system pass, data labels are matched directly on the text after custom
                // labels.
                int FKtbl = 1;
                MatchCollection matchs = rx.Matches(outstr);
                foreach (Match m in matchs)
                {
                    string tablename = Regex.Match(m.Groups["label"].Value, rxItem).Groups["TableName"].ToString();//表名标签
                    string total = Regex.Match(m.Groups["label"].Value, VItem).Groups["Total"].ToString();//每次输出条数
                    string vvalue = Regex.Match(m.Groups["label"].Value, VItem).Groups["VValue"].ToString();//换行次数
                    string wheres = Regex.Match(m.Groups["label"].Value, VItem).Groups["Wheres"].ToString();//筛选条件
                    string tblName = tblNameList.GetTBLName(tablename);//表名
                    string where = tblNameList.GetWhere(wheres, tblName);//筛选条件
                    MatchCollection mQSP = queryStringParamItem.Matches(where);
                    string PVs = "";
                    StringBuilder qsp = new StringBuilder();
                    foreach (Match qspItem in mQSP)
                    {
                        string PV = qspItem.Groups["QSPItem"].Value;
                        if (!string.IsNullOrEmpty(PV))
                        {
                            qsp.Append("," + PV);
                        }
                    }
                    PVs = qsp.ToString();
                    if (!string.IsNullOrEmpty(PVs)) PVs = PVs.Substring(1);
                    where = tblNameList.GetQueryStringParams(where, PVs);
                    // A page placeholder handed back unchanged means page 1; any other value is
                    // used as the page number.
                    string page = tblNameList.GetQueryStringParams("@page@", "page");
                    if (page.Equals("@page@")) page = "1";
                    string orderNameList = Regex.Match(m.Groups["label"].Value, VItem).Groups["OrderName"].ToString(); ;//排列顺序
                    string allPage = Regex.Match(m.Groups["label"].Value, pageItem).Groups["AllPagerStr"].ToString();//分页标签整体字符串
                    string pager = Regex.Match(m.Groups["label"].Value, pageItem).Groups["Pager"].ToString();//分页标签 例 <pager(10)>
                    string PageSize = Regex.Match(m.Groups["label"].Value, pageItem).Groups["PageSize"].ToString();//取PageSize
                    // Style is read from the pager tag; pager2 tags accept a style number too, and
                    // it still picks the pager text method.
                    string PagerStyle = Regex.Match(m.Groups["label"].Value, pageItem).Groups["PagerStyle"].ToString();//取PagerStyle
                    if (PagerStyle != "1")
                    {
                        PagerStyle = "0";
                    }
                    string paging = "";//取分页字符
                    orderNameList = tblNameList.GetWhere(orderNameList, tblName);
                    string TBLItem = (string)m.Groups["label"].Value.Clone();
                    string TBLItem1 = (string)m.Groups["AllLabel"].Value.Clone();//存储日志用

                    TBLItem = Regex.Replace(TBLItem, rxItem, "");
                    TBLItem = Regex.Replace(TBLItem, VItem, "");//先把表名和设置去掉再进行匹配

                    #region input预处理
                    if (string.IsNullOrEmpty(total))
                    {
                        total = "5";
                    }
                    if (string.IsNullOrEmpty(vvalue))
                    {
                        vvalue = "0";
                    }
                    #endregion
                    string HTemplate = "";
                    StringBuilder HFItem = new StringBuilder();
                    string LTemplate = "";
                    StringBuilder LFItem = new StringBuilder();
                    string HOut = "";
                    string BOut = "";

                    // ItemName holds the full placeholder with its length part, HName only the
                    // name, which is why the two lists differ.
                    MatchCollection HLItem = rxItemColumn.Matches(m.Groups["label"].Value);
                    foreach (Match mHL in HLItem)
                    {
                        string ItemName = mHL.Groups["ItemName"].Value;//字段标签
                        if (!string.IsNullOrEmpty(ItemName))
                        {
                            HFItem.Append("," + mHL.Groups["HName"].Value);
                            LFItem.Append("," + ItemName);
                        }
                    }
                    HTemplate = HFItem.ToString();
                    LTemplate = LFItem.ToString();

                    // Length above 2 means at least two name characters after the leading comma,
                    // e.g. ",id" passes and ",a" does not.
                    if (HTemplate.Length > 2)
                    {
                        if (!string.IsNullOrEmpty(HTemplate.Substring(1)))
                        {
                            HOut = HTemplate.Substring(1);
                            if (!string.IsNullOrEmpty(HOut))
                            {
                                if (!string.IsNullOrEmpty(tblName))
                                {
                                    string KeyName = tblNameList.GetKeyName(tblName);
                                    string colList = tblNameList.GetColName(HOut, tblName);
                                    if (!string.IsNullOrEmpty(colList) && !string.IsNullOrEmpty(KeyName))
                                    {
                                        StringBuilder sb = new StringBuilder();
                                        try
                                        {
                                            // The query runs inside the try, so database errors
                                            // are caught and turned into the warning block.
                                            DataSelect ds = new DataSelect();
                                            DataRowCollection dd = null;
                                            if (string.IsNullOrEmpty(PageSize))
                                            {
                                                dd = ds.GetData(tblName, colList, total, where, orderNameList).Tables[0].Rows;
                                            }
                                            else
                                            {
                                                // pager2 is found by substring, so the tag text
                                                // "<pager2(" selects PageSelect and "<pager("
                                                // selects GetData.
                                                if (pager.Contains("pager2"))
                                                {
                                                    if (orderNameList.Contains("desc"))
                                                    {
                                                        orderNameList = "1";
                                                    }
                                                    else
                                                    {
                                                        orderNameList = "0";
                                                    }
                                                    dd = ds.PageSelect(tblName, colList, KeyName, int.Parse(PageSize), int.Parse(page), int.Parse(orderNameList), where).Tables[0].Rows;
                                                }
                                                else
                                                {
                                                    dd = ds.GetData(tblName, int.Parse(page), int.Parse(PageSize), colList, KeyName, where, orderNameList).Tables[0].Rows;
                                                }
                                                string url = tblNameList.GetUrl();
                                                if (PagerStyle == "0")
                                                {
                                                    paging = ds.PageText(url);
                                                }
                                                else
                                                {
                                                    paging = ds.PageTextNumember(url);
                                                }
                                            }

                                            if (dd.Count > 0)
                                            {
                                                int i = 1;
                                                foreach (DataRow dr in dd)
                                                {
                                                    string tempTBLItem = "";
                                                    // With two rows, i is 1 on the first row, which
                                                    // loses the pager block, and 2 on the second, which
                                                    // keeps it.
                                                    if (dd.Count == 1 || i == dd.Count)
                                                    {
                                                        tempTBLItem = (string)TBLItem.Clone();
                                                    }
                                                    else
                                                    {
                                                        tempTBLItem = (string)TBLItem.Clone();
                                                        try
                                                        {
                                                            tempTBLItem = tempTBLItem.Replace(allPage, "");
                                                        }
                                                        catch 
                                                        {
                                                        }
                                                    }
                                                    // Placeholders are replaced in list order; a value
                                                    // that contains a later placeholder's text is
                                                    // replaced again by that later step.
                                                    foreach (string hitem in LTemplate.Substring(1).Split(','))
                                                    {
                                                        tempTBLItem = tempTBLItem.Replace(hitem, GetItemValue(hitem, dr, HOut, tblName));
                                                    }
                                                    sb.Append(tempTBLItem);
                                                    // vvalue is digits only by the pattern, so int.Parse
                                                    // fails only on overflow, which ends in the warning
                                                    // block.
                                                    if (vvalue != "0")
                                                    {
                                                        if (i % int.Parse(vvalue) == 0)
                                                        {
                                                            sb.Append("<br>");
                                                        }
                                                    }

                                                    i++;
                                                }
                                            }
                                        }
                                        catch
                                        {
                                            // The counter is local to this call, so each call
                                            // starts its warnings at 1.
                                            string Log_Err = "<br>" + "==start==警告" + FKtbl + "(此标签存在错误)!请更改源模板!==\n" + TBLItem1.Clone()
                                            + "<br>" + "\n" + "==end=====================\n" + "<br>";
                                            sb.Append(Log_Err);
                                            FKtbl++;
                                        }
                                        BOut = sb.ToString();
                                        string pager2 = (string)allPage.Clone();
                                        try
                                        {
                                            pager2 = pager2.Replace(pager, paging);
                                        }
                                        catch 
                                        {
                                        }
                                        pager2 = pager2.Replace("<$>", "");
                                        pager2 = pager2.Replace("</$>", "");
                                        try
                                        {
                                            // After the rows, the raw pager block left in the last
                                            // row is swapped for the rendered pager; if no row was
                                            // rendered there is nothing to replace.
                                            BOut = BOut.Replace(allPage, pager2);
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            // The rewrite runs on the whole label output, pager
                                            // HTML included.
                                            if (BOut.Contains("<IN>"))
                                            {
                                                BOut = BOut.Replace("<IN>", "<!--$").Replace("</IN>", "$-->").
                                                    Replace("<T>", "[").Replace("</T>", "]").
                                                    Replace("<E>", "[").Replace("</E>", "]").
                                                    Replace("<D>", "{").Replace("</D>", "}");
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }

                        // BOut is empty when a check above failed, so such a label is removed from
                        // the output.
                        outstr = outstr.Replace(m.Value, BOut);
                    }
                }
                return outstr;
            }
            else
            {
                // Null also comes back for an empty string, never an empty result.
                return null;
            }
        }

        /// <summary>
        /// Returns the row value for one placeholder such as "[Title(20)]", cut to the given
        /// length. The placeholder name and the column list are both mapped through
        /// tblNameList.GetColName, and the value is read only when the mapped name is one of the
        /// listed columns; otherwise, or when any argument is empty, the result is an empty string.
        /// </summary>
        private string GetItemValue(string _itemLabel, DataRow _row, string _colList, string _tblName)
        {
            string itemValue = "";
            string subLen = "";
            if (!string.IsNullOrEmpty(_itemLabel) && !string.IsNullOrEmpty(_colList) && !string.IsNullOrEmpty(_tblName))
            {
                // Re-parses the placeholder: PValue is the length limit and HName the bare name;
                // the label always starts with "[", so the first match covers the whole
                // placeholder.
                subLen = Regex.Match(_itemLabel, rxItemPat).Groups["PValue"].Value;
                _itemLabel = Regex.Match(_itemLabel, rxItemPat).Groups["HName"].Value;
                string colName = tblNameList.GetColName(_colList, _tblName);
                _itemLabel = tblNameList.GetColName(_itemLabel, _tblName);
                // The comparison is exact and case-sensitive, and the row is read by the mapped
                // name, so a listed column missing from the DataRow throws from the indexer into
                // the caller's warning block.
                foreach (string column in colName.Split(','))
                {
                    if (_itemLabel.Equals(column))
                    {
                        itemValue = _row[_itemLabel].ToString();
                        break;
                    }
                }
                // Example: "Breaking news today" (19 characters) with [Title(8)] gives
                // "Breaking..."; values of 8 characters or fewer stay whole, the dots come on top
                // of the limit, and "[Title()]" sets no limit.
                if (!string.IsNullOrEmpty(subLen))
                {
                    if (itemValue.Length > int.Parse(subLen))
                    {
                        itemValue = itemValue.Substring(0, int.Parse(subLen)) + "...";
                    }
                }
            }
            return itemValue;
        }

    }
}
