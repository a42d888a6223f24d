/*
 * Builds the final HTML of a page by filling a stored template's placeholder tags with generated
 * content. GetAnalysisContent first checks the site-closed flag. It then loads the default
 * template for a channel and type from the database and runs alternating passes of
 * PelneLor_ReplaceDynamicTag, which handles {#...#} tags, and GetResultStr, which handles
 * {@YX_...} custom labels, system labels and <!--$...$--> data-list labels. getCT follows a
 * similar path for channel templates, decoding HTML entities first. Many tag handlers read the
 * query string and session of HttpContext.Current, so every entry point needs a live web request.
 * The regular expressions are static fields shared by all calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text.RegularExpressions;
using System.Text;
using PelneLor.Common;
using PelneLor.DBUtility;
namespace PelneLor.TemplateAction
{
    /// <summary>
    /// 模板替换附件。..
    /// </summary>
    public class PelneLor_TemplateReplace
    {
        #region 动态替换代码
        /// <summary>
        /// 取得动态替换程序的内容
        /// </summary>
        /// <param name="_channelId"></param>
        /// <returns></returns>
        public static string GetAnalysisContent(int _channelId, int _type)
        {
            // This is called first, before the closed-site flag and its message are read from the
            // same class below.
            Common.SystemicParameter.SystemicParameters();
            if (Common.SystemicParameter.WhetherCloseSite == 1)
            {
                // When the site is closed, the stored message is written and Response.End stops
                // the request, so no template is loaded or returned.
                HttpContext.Current.Response.Write(Common.SystemicParameter.CloseSiteBewrite);
                HttpContext.Current.Response.End();
            }
            string _result = "";
            #region 取得动态内容
            try
            {
                // The join keeps only templates of the default template programme, with the given
                // channel and type, that are themselves marked default. Both numbers are ints, so
                // they go into the text as plain digits.
                string _sql = "select Mo_Content from yx_templates mo ,YX_TemplateProgramme tp where mo.Mo_Tp=tp.TP_ID and tp.TP_IsDefault=1 and mo.Mo_Channel=" + _channelId + " and mo.Mo_Type=" + _type + " and mo.Mo_IsDefault=1";
                SqlDataReader _sr = DBUtility.SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, _sql, null);
                // If several rows match, each one overwrites _result, so only the last row's
                // content, already passed once through tag replacement, is kept.
                while (_sr.Read())
                {
                    _result = _sr[0].ToString();
                    _result = PelneLor_ReplaceDynamicTag(_result);//替换动态页面标签的地方
                }
                // Any failure in the query falls into the empty catch below, and _result keeps
                // whatever it held, usually an empty string, which makes the method return empty.
                _sr.Close();
            }
            catch { }
            #endregion
            #region 取得动态代码的数据
            ///取得所有自定义属性标签，然后调用相应的类去取数据，动态替换页面代码的地方
            if (!string.IsNullOrEmpty(_result))
            {
                GetStringData getData = new GetStringData();
                //默认替换
                ShopTemplate shopEngine = new ShopTemplate();
                // Shop tags are expanded before the generic passes, so their output can still
                // contain {#...#} and data labels that the following passes fill.
                _result = shopEngine.ShopCustomTag(_result);
                // Each pass collects its matches from the text it is given, so tags produced by an
                // earlier pass are only expanded by a later one. The second round catches data
                // labels rebuilt from <IN> markup in GetResultStr. If a pass leaves an empty
                // string, GetResultStr returns null, and the result of this method can then be
                // null.
                _result = PelneLor_ReplaceDynamicTag(_result);
                _result = GetResultStr(_result);
                _result = PelneLor_ReplaceDynamicTag(_result);
                _result = GetResultStr(_result);
            }
            #endregion
            return _result;
        }
        #endregion
        #region 动态替换标签代码
        /// <summary>
        /// 动态替换标签代码
        /// </summary>
        /// <param name="temp"></param>
        /// <returns></returns>
        public static string PelneLor_ReplaceDynamicTag(string temp)
        {
            #region 替换动态页面代码

            bool IsChian = false;
            string Language = "English";
            if (Language == "Chian") //中文系统
            {
                IsChian = true;
            }

            // The lazy pattern ends each tag at the first "#}", so "{#A#}{#B#}" gives two matches
            // rather than one. In .NET a "{" not followed by a quantifier is taken literally.
            string rxStr = @"{#(.*?)#}";
            StringBuilder _sb = new StringBuilder();
            _sb.Append(temp);
            // The match list is taken once from the incoming text. Text that a handler inserts is
            // not scanned again in this call, even if it contains new {#...#} tags.
            MatchCollection mc = Regex.Matches(_sb.ToString(), rxStr);
            foreach (Match m in mc)
            {
                DynamicTag ACTION = new DynamicTag();
                ShopTemplate DACTION = new ShopTemplate();
                string str0 = "";
                str0 = m.ToString();
                // For "{#ProBrandList*o,8,a,b#}", bodyStart is 2 and bodyEnd is the index of "#}",
                // so the body is "ProBrandList*o,8,a,b".
                int bodyStart = str0.IndexOf("{#") + 2;//{#商品搜索*26#}
                int bodyEnd = str0.IndexOf("#}");
                //判断是否没有参数传进来是否为空-----又传进来就 取最后一个参数不然就设默认值
                if (str0.Substring(bodyStart, bodyEnd - bodyStart) != null && str0.IndexOf("*") != -1)
                {

                    //主要的加载
                    string jzzy = str0.Substring(bodyStart, bodyEnd - bodyStart);   //取得整个传进来刷新节点的属性的标记---有传过来的参数就一定有{#[名字]*参数#}
                    // Only the first two star segments are used. For "ProBrandList*o,8,a,b", jmz
                    // is "ProBrandList" and tagid is "o,8,a,b"; a third segment would be ignored.
                    string[] zyzs = jzzy.Split('*');
                    string jmz = zyzs[0].ToString();
                    string tagid = zyzs[1].ToString();     //用于分割接下来数据对应的参数

                    // For a tag written as "{#Name*#}", tagid is empty and GetTagID returns null.
                    // Every case that indexes tagattri then throws, and the catch below reports
                    // it; cases that use no parameters still work.
                    string[] tagattri = GetTagID(tagid);

                    //替换功能
                    try
                    {
                        // Names not listed here leave the tag unchanged in the output.
                        // StringBuilder.Replace changes every copy of the tag text, so identical
                        // tags are all filled on the first match. Later matches for the duplicates
                        // still call their handler, but find nothing left to replace.
                        switch (jmz)
                        {
                            case "PelneLor_ProClass":
                                // This case needs nine comma-separated values in the fixed order
                                // shown. A missing value raises IndexOutOfRangeException and a
                                // non-numeric one raises FormatException, and both end in the
                                // error message below.
                                _sb = _sb.Replace(str0.Trim(), ACTION.PelneLor_ProClass(Convert.ToInt32(tagattri[0]), Convert.ToInt32(tagattri[1]), Convert.ToInt32(tagattri[2]), Convert.ToInt32(tagattri[3]), Convert.ToString(tagattri[4]), Convert.ToString(tagattri[5]), Convert.ToString(tagattri[6]), Convert.ToInt32(tagattri[7]), Convert.ToInt32(tagattri[8])));
                                break;
                            case "PelneLor_chakan":
                                // The record id comes from the "ID" query value, not from the tag.
                                // Convert.ToInt32 turns a missing value into 0 and throws on
                                // non-numeric text.
                                _sb = _sb.Replace(str0.Trim(), PelneLor_Other.PelneLor_chakan(Convert.ToInt32(HttpContext.Current.Request.QueryString["ID"])));
                                break;
                            case "ProCategorise":
                                _sb = _sb.Replace(str0.Trim(), ProCategories.ProCategorise(Convert.ToString(tagattri[0]), Convert.ToString(tagattri[1])));
                                break;
                            case "ProCategoriseOne":
                                // This case and the next call the same method; the first passes
                                // the id from the URL and the second always passes 0.
                                _sb = _sb.Replace(str0.Trim(), ProCategories.ProClass(Convert.ToInt32(HttpContext.Current.Request.QueryString["ID"])));
                                break;
                            case "ProCategoriseOneo":
                                _sb = _sb.Replace(str0.Trim(), ProCategories.ProClass(0));
                                break;
                            case "ProductCommunal":
                                _sb = _sb.Replace(str0.Trim(), PelneLor_Product.ProductCommunal(Convert.ToString(tagattri[0]), Convert.ToString(tagattri[1]), Convert.ToInt32(tagattri[2]), Convert.ToString(tagattri[3])));
                                break;
                            case "ConsigneeInfo":
                                // The parameters after the star are not used here, but the star
                                // must still be present for the tag to reach this switch.
                                _sb = _sb.Replace(str0.Trim(), PelneLor_OrdersInfo.ConsigneeInfo(string.Empty));
                                break;
                            case "PelneLor_topCommandPro":
                                _sb = _sb.Replace(str0.Trim(), PelneLor_Product.PelneLor_topCommandPro(Convert.ToInt32(tagattri[0]), Convert.ToInt32(tagattri[1]), Convert.ToString(tagattri[2]), Convert.ToString(tagattri[3])));
                                break;
                            case "ProductShowLeftPicAndReightCh":
                                _sb = _sb.Replace(str0.Trim(), PelneLor_Product.ProductShowLeftPicAndrightCh(Convert.ToString(tagattri[0]), Convert.ToString(tagattri[1])));
                                break;
                            case "GetProPicList":
                                _sb = _sb.Replace(str0.Trim(), PelneLor_Other.GetProPicList(Convert.ToInt32(tagattri[0])));
                                break;
                            case "GetProShopeInfo":
                                _sb = _sb.Replace(str0.Trim(), PelneLor_Other.GetProShopeInfo(Convert.ToInt32(tagattri[0])));
                                break;
                            case "GetProInfoList":
                                _sb = _sb.Replace(str0.Trim(), PelneLor_Other.GetProInfoList(Convert.ToInt32(tagattri[0])));
                                break;
                            case "ProBrandList":
                                _sb = _sb.Replace(str0.Trim(), PelneLor_ProBrand.ProBrandList(Convert.ToString(tagattri[0]), Convert.ToInt32(tagattri[1]), Convert.ToString(tagattri[2]), Convert.ToString(tagattri[3])));
                                break;
                            case "ProBrandListClass":
                                _sb = _sb.Replace(str0.Trim(), PelneLor_ProBrand.BrandClass(Convert.ToString(HttpContext.Current.Request.QueryString["ID"])));
                                break;


                            case "ProductBrandList":
                                // Tag parameters and the "ID" query value are mixed here: the
                                // brand id comes from the URL and the other three arguments from
                                // the tag.
                                _sb = _sb.Replace(str0.Trim(), PelneLor_Product.ProductBrandList(Convert.ToString(tagattri[0]), Convert.ToInt32(tagattri[1]), Convert.ToString(HttpContext.Current.Request.QueryString["ID"]), Convert.ToInt32(tagattri[2])));
                                break;
                            case "BrandName":
                                _sb = _sb.Replace(str0.Trim(), PelneLor_ProBrand.BrandName(Convert.ToString(HttpContext.Current.Request.QueryString["ID"])));
                                break;
                            case "BroandList":
                                _sb = _sb.Replace(str0.Trim(), PelneLor_ProBrand.BroandList(Convert.ToInt32(tagattri[0])));
                                break;
                            case "ProductList":
                                _sb = _sb.Replace(str0.Trim(), PelneLor_Product.ProductList(Convert.ToString(tagattri[0]), Convert.ToString(tagattri[1]), Convert.ToInt32(tagattri[2]), Convert.ToString(tagattri[3])));
                                break;
                            case "PelneLor_ComnentOn":
                                _sb = _sb.Replace(str0.Trim(), Info.Appraise(Convert.ToString(tagattri[0]), "", Convert.ToInt32(tagattri[1])));
                                break;
                            case "ProductShowMode":
                                _sb = _sb.Replace(str0.Trim(), PelneLor_Product.ProductShowMode(Convert.ToString(tagattri[0]), Convert.ToString(tagattri[1])));
                                break;
                            case "Productr":
                                _sb = _sb.Replace(str0.Trim(), PelneLor_Product.Productr(Convert.ToString(tagattri[0]), Convert.ToString(tagattri[1])));
                                break;
                            case "Productxx":
                                _sb = _sb.Replace(str0.Trim(), PelneLor_Product.Productxx(Convert.ToInt32(HttpContext.Current.Request.QueryString["ID"])));
                                break;
                            case "ProContents":
                                // The raw "ID" query value is passed through unconverted, so it
                                // can be null when the URL has no ID.
                                _sb = _sb.Replace(str0.Trim(), PelneLor_Product.ProContents(HttpContext.Current.Request.QueryString["ID"]));
                                break;
                            case "PelneLor_ProductComnentOn":
                                _sb = _sb.Replace(str0.Trim(), Info.Appraise(Convert.ToString(tagattri[0]), HttpContext.Current.Request.QueryString["ID"], 1));
                                break;
                            case "Proxgwz":
                                _sb = _sb.Replace(str0.Trim(), PelneLor_Product.Proxgwz(HttpContext.Current.Request.QueryString["ID"]));
                                break;
                            case "Proxglb":
                                _sb = _sb.Replace(str0.Trim(), PelneLor_Product.Proxglb(HttpContext.Current.Request.QueryString["ID"]));
                                break;
                            case "PelneLor_sameClass":
                                _sb = _sb.Replace(str0.Trim(), ACTION.PelneLor_sameClass(Convert.ToString(tagattri[0]), Convert.ToString(tagattri[1])));
                                break;


                            case "Prozjtp":
                                _sb = _sb.Replace(str0.Trim(), PelneLor_Product.Prozjtp(Convert.ToInt32(tagattri[0])));
                                break;
                            case "Proxx":
                                _sb = _sb.Replace(str0.Trim(), PelneLor_Product.Proxx(Convert.ToInt32(HttpContext.Current.Request.QueryString["ID"])));
                                break;
                            case "ProductShowLeftPicAndReightChClass":
                                _sb = _sb.Replace(str0.Trim(), PelneLor_Product.ProductShowLeftPicAndrightCh(Convert.ToString(tagattri[0]), HttpContext.Current.Request.QueryString["ID"]));
                                break;
                            case "ProductCategoriseList":
                                _sb = _sb.Replace(str0.Trim(), PelneLor_Product.ProductList(Convert.ToString(tagattri[0]), Convert.ToString(tagattri[1]), Convert.ToInt32(tagattri[2]), HttpContext.Current.Request.QueryString["ID"]));
                                break;
                            case "PelneLor_ClassForSearch":
                                _sb = _sb.Replace(str0.Trim(), ACTION.PelneLor_ClassForSearch(Convert.ToInt32(tagattri[0])));
                                break;
                            case "PointCard":
                                // An empty first parameter falls back to the fixed sort expression
                                // shown. For "{#PointCard*,6,x#}", tagattri is ["", "6", "x"], so
                                // the fallback column, 6 and "x" are passed.
                                _sb = _sb.Replace(str0.Trim(), PelneLor_Product.PointCard(Convert.ToString(tagattri[0]) == string.Empty ? "O.OCW_CreateDate" : Convert.ToString(tagattri[0]), Convert.ToInt32(tagattri[1]), Convert.ToString(tagattri[2])));
                                break;
                            case "PointCardList":
                                // Same fallback as PointCard, but applied to the second parameter,
                                // because the first one here is passed through unchanged.
                                _sb = _sb.Replace(str0.Trim(), PelneLor_Product.PointCardList(Convert.ToString(tagattri[0]), Convert.ToString(tagattri[1]) == string.Empty ? "O.OCW_CreateDate" : Convert.ToString(tagattri[1]), Convert.ToInt32(tagattri[2]), Convert.ToString(tagattri[3])));
                                break;
                            case "ProAuction":
                                _sb = _sb.Replace(str0, PelneLor_Product.Auction(Convert.ToString(tagattri[0]), Convert.ToInt32(tagattri[1]), Convert.ToString(tagattri[2])));
                                break;
                            case "PelneLor_leaveWord":
                                _sb = _sb.Replace(str0, Info.PelneLor_leaveWord(Convert.ToInt32(tagattri[0])));
                                break;
                            case "PelneLor_hotTag":
                                _sb = _sb.Replace(str0, ACTION.PelneLor_hotTag(Convert.ToInt32(tagattri[0]), Convert.ToInt32(tagattri[1])));
                                break;
                            case "proName":
                                _sb = _sb.Replace(str0, PelneLor_Other.GetProInfo());
                                break;
                            case "PelneLor_proRelationInfo":
                                _sb = _sb.Replace(str0, ACTION.PelneLor_proRelationInfo(Convert.ToInt32(tagattri[0])));
                                break;
                            case "PelneLor_ShopList":
                                // Both PelneLor_ShopList and PelneLor_ShopList1 end in the same
                                // call with the same three parameters.
                                _sb = _sb.Replace(str0, shop.shopall(Convert.ToString(tagattri[0]), Convert.ToInt32(tagattri[1]), Convert.ToString(tagattri[2])));
                                break;
                            case "{#PelneLor_proCommentInfo#}":
                                _sb = _sb.Replace(str0, PelneLor_Other.PelneLor_proCommentInfo());
                                break;
                            case "PelneLor_Comment":
                                _sb = _sb.Replace(str0, PelneLor_Other.PelneLor_Comment(Convert.ToInt32(tagattri[0]), Convert.ToInt32(tagattri[1])));
                                break;
                            case "PelneLor_commentOrder":
                                _sb = _sb.Replace(str0, PelneLor_Other.PelneLor_commentOrder(Convert.ToInt32(tagattri[0]), Convert.ToInt32(tagattri[1]), Convert.ToInt32(tagattri[2])));
                                break;
                            case "PelneLor_proNewComment":
                                _sb = _sb.Replace(str0, PelneLor_Other.PelneLor_proNewComment(Convert.ToInt32(tagattri[0]), Convert.ToInt32(tagattri[1])));
                                break;
                            case "PelneLor_hotCommentPro":
                                _sb = _sb.Replace(str0, PelneLor_Other.PelneLor_hotCommentPro(Convert.ToInt32(tagattri[0]), Convert.ToInt32(tagattri[1])));
                                break;
                            case "PelneLor_hotBrand":
                                _sb = _sb.Replace(str0, PelneLor_Other.PelneLor_hotBrand(Convert.ToInt32(tagattri[0]), Convert.ToInt32(tagattri[1])));
                                break;
                            case "PelneLor_ShopList1":
                                _sb = _sb.Replace(str0, shop.shopall(Convert.ToString(tagattri[0]), Convert.ToInt32(tagattri[1]), Convert.ToString(tagattri[2])));
                                break;
                            case "ProductList1":
                                // The extra argument is the "Ty" query value, read from the URL
                                // rather than from the tag.
                                _sb = _sb.Replace(str0.Trim(), PelneLor_Product.ProductList1(Convert.ToString(tagattri[0]), Convert.ToString(tagattri[1]), Convert.ToInt32(tagattri[2]), Convert.ToString(tagattri[3]), Convert.ToString(HttpContext.Current.Request.QueryString["Ty"])));
                                break;
                            case "ProductCommunal1":
                                _sb = _sb.Replace(str0.Trim(), PelneLor_Product.ProductCommunal1(Convert.ToString(tagattri[0]), Convert.ToString(tagattri[1]), Convert.ToInt32(tagattri[2]), Convert.ToString(tagattri[3]), Convert.ToString(tagattri[3])));
                                break;
                            case "ProductList2":
                                // The keyword and the id come from the "ProKeyword" and "ID" query
                                // values, passed as raw strings that may be null.
                                _sb = _sb.Replace(str0.Trim(), PelneLor_Product.ProductList2(Convert.ToString(tagattri[0]), Convert.ToString(tagattri[1]), Convert.ToInt32(tagattri[2]), Convert.ToString(tagattri[3]), HttpContext.Current.Request.QueryString["ProKeyword"], HttpContext.Current.Request.QueryString["ID"]));
                                break;
                            case "PelneLor_proComapre":
                                _sb = _sb.Replace(str0.Trim(), PelneLor_Product.PelneLor_proComapre(Convert.ToInt32(tagattri[0]), Convert.ToInt32(tagattri[1]), Convert.ToInt32(tagattri[2])));
                                break;
                            case "NewsList":
                                _sb = _sb.Replace(str0.Trim(), PelneLor_News.NewsList(Convert.ToString(tagattri[0]), Convert.ToInt32(tagattri[1]), Convert.ToString(tagattri[2])));
                                break;
                            case "NewsMatter":
                                // The query key is written "id" here; HttpRequest.QueryString
                                // lookups ignore case, so this reads the same value as "ID".
                                _sb = _sb.Replace(str0.Trim(), PelneLor_News.NewsMatter(HttpContext.Current.Request.QueryString["id"]));
                                break;
                            case "NewsList1":
                                _sb = _sb.Replace(str0.Trim(), PelneLor_News.NewsList1(Convert.ToString(tagattri[0]), Convert.ToInt32(tagattri[1]), Convert.ToInt32(HttpContext.Current.Request.QueryString["id"])));
                                break;
                            case "GroupBuyList":
                                _sb = _sb.Replace(str0.Trim(), PelneLor_Product.GroupBuy(Convert.ToString(tagattri[0]), Convert.ToInt32(tagattri[1]), Convert.ToString(tagattri[2]), Convert.ToInt32(tagattri[3])));
                                break;
                            case "ShopCategoryList1":
                                _sb = _sb.Replace(str0, PelneLor_Other.ShopCategoryList(Convert.ToString(tagattri[0]), Convert.ToInt32(tagattri[1])));
                                break;
                            case "InfoLists":
                                _sb = _sb.Replace(str0, PelneLor_News.InfoList(Convert.ToString(tagattri[0])));
                                break;
                            case "GetLabel":
                                // Prefixing "0" turns a missing or empty ID into "0", which gives
                                // 0, and "12" into "012", which gives 12. Non-numeric text such as
                                // "-3" becomes "0-3" and still throws.
                                _sb = _sb.Replace(str0, ProCategories.GetLabel(Convert.ToInt32("0" + HttpContext.Current.Request.QueryString["ID"])));
                                break;
                            case "GetLabelA":
                                _sb = _sb.Replace(str0, ProCategories.GetLabel2(Convert.ToInt32("0" + HttpContext.Current.Request.QueryString["ID"])));
                                break;
                            case "Particular":
                                _sb = _sb.Replace(str0, ProCategories.Particular(Convert.ToInt32(HttpContext.Current.Request.QueryString["ID"])));
                                break;
                            case "ProPhoto":
                                _sb = _sb.Replace(str0, PelneLor_Product.ProPhoto(Convert.ToString(tagattri[0]), Convert.ToString(tagattri[1]), Convert.ToInt32(tagattri[2])));
                                break;
                            case "GetHead":
                                _sb = _sb.Replace(str0, Info.GetHead(Convert.ToInt32(HttpContext.Current.Request.QueryString["ID"])));
                                break;
                            case "GetArticle":
                                _sb = _sb.Replace(str0, PelneLor_News.GetArticle(Convert.ToInt32(tagattri[0])));
                                break;
                            case "GetBuy1":
                                _sb = _sb.Replace(str0, PelneLor_Product.Buys(Convert.ToInt32(tagattri[0]), Convert.ToInt32(tagattri[1]), Convert.ToInt32(HttpContext.Current.Request.QueryString["ID"])));
                                break;
                            case "gmdk":
                                _sb = _sb.Replace(str0, PelneLor_OrdersInfo.gmdk(Convert.ToInt32(HttpContext.Current.Request.QueryString["ID"])));
                                break;
                            case "ClassNewsList":
                                _sb = _sb.Replace(str0, PelneLor_News.ClassNewsList(Convert.ToInt32(tagattri[0]), Convert.ToInt32(tagattri[1]), Convert.ToInt32(tagattri[2])));
                                break;
                            case "ClassName":
                                _sb = _sb.Replace(str0, ProCategories.ClassName());
                                break;
                            case "UpClassName":
                                _sb = _sb.Replace(str0, ProCategories.UpClassName());
                                break;
                            case "UpUpClassName":
                                _sb = _sb.Replace(str0, ProCategories.UPUpClassName());
                                break;
                            case "ClassNamePage":
                                _sb = _sb.Replace(str0, ProCategories.ProClassPage(Convert.ToString(tagattri[0]), Convert.ToString(HttpContext.Current.Request.QueryString["Id"])));
                                break;
                            case "PropertyPage":
                                _sb = _sb.Replace(str0, ProCategories.ProPropertyPage(Convert.ToString(tagattri[0]), Convert.ToString(HttpContext.Current.Request.QueryString["Id"])));
                                break;
                            case "ProProperty":
                                _sb = _sb.Replace(str0, ProCategories.ProProperty(Convert.ToString(HttpContext.Current.Request.QueryString["ID"])));
                                break;
                            case "MemberStateInfo":
                                _sb = _sb.Replace(str0, PelneLor_Other.MemberState());
                                break;
                            case "NewsContents":
                                _sb = _sb.Replace(str0, PelneLor_News.NewsContent(Convert.ToString(HttpContext.Current.Request.QueryString["PageId"])));
                                break;
                            // The ID is written only when present, HTML-encoded. Otherwise the
                            // tag, for example "{#ID*#}", stays in the page as typed.
                            case "ID":
                                if (HttpContext.Current.Request.QueryString["ID"] != string.Empty && HttpContext.Current.Request.QueryString["ID"] != null)
                                {
                                    _sb = _sb.Replace(str0, HttpUtility.HtmlEncode(HttpContext.Current.Request.QueryString["ID"]));
                                }
                                break;


                        }

                    }
                    catch (Exception ex)
                    {
                        // The message, with the tag name and the exception text, is written
                        // straight into the response. The loop then goes on with the next tag, and
                        // the failing tag stays unreplaced.
                        HttpContext.Current.Response.Write("PelneLor_ReplaceDynamicTag，可能您的" + jmz + "标签参数对应出现错误，导致动态替换用户书写的标签出错！" + ex.Message);
                    }


                }
                else
                {
                    // Case labels include the braces and comparison is case-sensitive, so
                    // "{#getlogo#}" or a tag with spaces is left as it is.
                    switch (str0)
                    {
                        case "{#PelneLor_proCommentInfo#}":
                            _sb = _sb.Replace(str0, PelneLor_Other.PelneLor_proCommentInfo());
                            break;
                        case "{#PelneLor_feedbackList#}":
                            _sb = _sb.Replace(str0, PelneLor_Other.PelneLor_feedbackList());
                            break;
                        case "{#SwitchCity#}":
                            _sb = _sb.Replace(str0, PelneLor_Other.SwitchCity());
                            break;
                        case "{#PelneLor_daoxing#}":
                            _sb = _sb.Replace(str0, PelneLor_Other.PelneLor_rmdaoxing());
                            break;
                        case "{#GetLogo#}":
                            _sb = _sb.Replace(str0, PelneLor_Other.GetLogo());
                            break;
                        case "{#IsShopOn#}":
                            _sb = _sb.Replace(str0, PelneLor_Other.IsShopOn());
                            break;
                        case "{#IsBBSOn#}":
                            _sb = _sb.Replace(str0, PelneLor_Other.IsBBSOn());
                            break;
                        case "{#PelneLor_diaocha#}":
                            _sb = _sb.Replace(str0, PelneLor_Other.PelneLor_diaocha());
                            break;
                        case "{#ValidateCode#}":
                            _sb = _sb.Replace(str0, PelneLor_Other.Validate());
                            break;
                        case "{#ShoppingCartControl#}":
                            _sb = _sb.Replace(str0, PelneLor_Product.ShoppingCartControl());
                            break;
                        case "{#BackAccount#}":
                            _sb = _sb.Replace(str0, PelneLor_OrdersInfo.BackAccount());
                            break;
                        case "{#online#}":
                            _sb = _sb.Replace(str0, PelneLor_OrdersInfo.online());
                            break;
                        case "{#InvoiceType#}":
                            _sb = _sb.Replace(str0, PelneLor_OrdersInfo.InvoiceType());
                            break;
                        case "{#DeliverMode#}":
                            _sb = _sb.Replace(str0, PelneLor_OrdersInfo.DeliverMode());
                            break;
                        case "{#SessionID#}":
                            // The member id comes from session state; a visitor without "MemberID"
                            // gets an empty string in place of the tag.
                            _sb = _sb.Replace(str0, HttpContext.Current.Session["MemberID"] == null ? "" : HttpContext.Current.Session["MemberID"].ToString());
                            break;
                        case "{#GetGroupBuys#}":
                            _sb = _sb.Replace(str0, PelneLor_Other.GetGroupBuys());
                            break;
                        case "{#PointCardCommon#}":
                            _sb = _sb.Replace(str0, PelneLor_Product.PointCardCommend());
                            break;
                        case "{#ExInfo1q#}":
                            _sb = _sb.Replace(str0, ACTION.ExInfo1());
                            break;
                        case "{#ExInfo2q#}":
                            _sb = _sb.Replace(str0, ACTION.ExInfo2());
                            break;
                        case "{#ExInfo3q#}":
                            _sb = _sb.Replace(str0, ACTION.ExInfo3());
                            break;
                        case "{#ExInfo4q#}":
                            _sb = _sb.Replace(str0, ACTION.ExInfo4());
                            break;
                        case "{#ExInfo5q#}":
                            _sb = _sb.Replace(str0, ACTION.ExInfo5());
                            break;
                        case "{#ExInfo6q#}":
                            _sb = _sb.Replace(str0, ACTION.ExInfo6());
                            break;
                        case "{#ExInfofl1q#}":
                            _sb = _sb.Replace(str0, ACTION.ExInfofl1());
                            break;
                        case "{#ExInfofl2q#}":
                            _sb = _sb.Replace(str0, ACTION.ExInfofl2());
                            break;
                        case "{#ExInfofl3q#}":
                            _sb = _sb.Replace(str0, ACTION.ExInfofl3());
                            break;
                        case "{#ExInfofl4q#}":
                            _sb = _sb.Replace(str0, ACTION.ExInfofl4());
                            break;
                        case "{#ExInfofl6q#}":
                            _sb = _sb.Replace(str0, ACTION.ExInfofl6());
                            break;
                        case "{#ExInfofl7q#}":
                            _sb = _sb.Replace(str0, ACTION.ExInfofl7());
                            break;
                        case "{#ExInfofl8q#}":
                            _sb = _sb.Replace(str0, ACTION.ExInfofl8());
                            break;
                        case "{#gid#}":
                            _sb = _sb.Replace(str0, PelneLor_Product.gid());
                            break;
                        case "{#CommonID#}":
                            // Without an ID, HtmlEncode returns null, and StringBuilder.Replace
                            // with a null replacement removes the tag.
                            _sb = _sb.Replace(str0, HttpUtility.HtmlEncode(HttpContext.Current.Request.QueryString["ID"]));
                            break;
                        case "{#GetGroupBuylist#}":
                            // This tag and "{#GetGroupBuys#}" produce the same output from the
                            // same call.
                            _sb = _sb.Replace(str0, PelneLor_Other.GetGroupBuys());
                            break;
                        case "{#StateBalances#}":
                            _sb = _sb.Replace(str0, PelneLor_OrdersInfo.StateBalance(HttpContext.Current.Request.QueryString["MeTyId"], HttpContext.Current.Request.QueryString["MeId"]));
                            break;
                        case "{#ProPutoutTyID#}":
                            _sb = _sb.Replace(str0, HttpUtility.HtmlEncode(HttpContext.Current.Request.QueryString["MeTyId"]));
                            break;
                        case "{#ProPutoutID#}":
                            // Unlike ProPutoutTyID just above, a missing "MeId" is turned into an
                            // empty string explicitly before replacing.
                            _sb = _sb.Replace(str0, string.IsNullOrEmpty(HttpContext.Current.Request.QueryString["MeId"]) ? string.Empty : HttpUtility.HtmlEncode(HttpContext.Current.Request.QueryString["MeId"]));
                            break;
                        case "{#PelneLor_rmdaoxing#}":
                            _sb = _sb.Replace(str0, PelneLor_Other.PelneLor_rmdaoxing());
                            break;
                        case "{#PelneLor_wzlj#}":
                            _sb = _sb.Replace(str0, PelneLor_Other.PelneLor_wzlj());
                            break;
                        case "{#dqbq#}":
                            _sb = _sb.Replace(str0, PelneLor_Other.dqbq());
                            break;
                        case "{#PelneLor_yqlj#}":
                            _sb = _sb.Replace(str0, PelneLor_Other.PelneLor_yqlj());
                            break;
                        case "{#PelneLor_ClassID#}":
                            // The class id defaults to "0", so the tag always becomes a value: the
                            // encoded ID when present, otherwise 0.
                            string classid = "0";
                            if (HttpContext.Current.Request.QueryString["ID"] != string.Empty && HttpContext.Current.Request.QueryString["ID"] != null)
                            {
                                classid = HttpUtility.HtmlEncode(HttpContext.Current.Request.QueryString["ID"]);
                            }
                            _sb = _sb.Replace(str0, classid);
                            break;
                    }


                }


            }
            #endregion
            // Returns the whole text, including any tags that no case matched or that failed.
            return _sb.ToString();
        }
        #endregion
        #region 取得动态代码段的值
        /// <summary>
        /// 取得动态代码段的值
        /// </summary>
        /// <param name="DirName"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string getCT(string DirName, string type)
        {
            // result holds the SQL text of a second query, chosen from the channel row. It stays
            // null when no channel has this directory name.
            string result = null;
            string sql = "";
            // The directory name is bound as a parameter, and null is sent as an empty string.
            string strSql = "Select YX_ID,type from YX_InforChannel where YX_DirName=@DirName ";
            try
            {
                SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@DirName", DirName ?? string.Empty) };
                SqlDataReader sdr = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, strSql, parms);
                while (sdr.Read())
                {
                    // The page type picks the template type: "index" gives 4 when the channel's
                    // type is "1", otherwise 1; "list" gives 2, "detail" gives 3, and any other
                    // value gives 1. If several channels share the name, the last row read
                    // decides.
                    switch (type)
                    {
                        case "index":
                            if (sdr["type"].ToString() == "1")
                            {
                                // The channel id comes from the first query's YX_ID column and is
                                // appended as text.
                                result = string.Format("Select Content from YX_ChannelTemplates where IsUse=1 and type=4 and ChannelID=" + sdr["YX_ID"].ToString());
                            }
                            else
                            {
                                result = string.Format("Select Content from YX_ChannelTemplates where IsUse=1 and type=1 and ChannelID=" + sdr["YX_ID"].ToString());
                            }
                            break;
                        case "list":
                            result = string.Format("Select Content from YX_ChannelTemplates where IsUse=1 and type=2 and ChannelID=" + sdr["YX_ID"].ToString());
                            break;
                        case "detail":
                            result = string.Format("Select Content from YX_ChannelTemplates where IsUse=1 and type=3 and ChannelID=" + sdr["YX_ID"].ToString());
                            break;
                        default:
                            result = string.Format("Select Content from YX_ChannelTemplates where IsUse=1 and type=1 and ChannelID=" + sdr["YX_ID"].ToString());
                            break;

                    }

                }
                sdr.Close();

                // The stored template is first decoded from HTML entities, then run through
                // GetStringData.GetResultStr, then the {#...#} tags, and finally the static
                // GetResultStr on return. There is one pass of each, unlike the repeated passes in
                // GetAnalysisContent. If no template row exists, ExecuteScalar yields null and
                // ToString throws. That exception, like a null result string, ends in the catch,
                // which returns an empty string.
                sql = PelneLor_ReplaceDynamicTag(new GetStringData().GetResultStr(HtmlToString(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, result).ToString())));
                return GetResultStr(sql);
            }
            catch
            {
                return "";
            }

        }

        #endregion
        #region Htmls to content

        /// <summary>
        /// Reverses only these five sequences. Others, such as "&amp;amp;", pass through unchanged,
        /// and "&lt;br /&gt;" becomes a CRLF line break.
        /// </summary>
        public static string HtmlToString(string strHtml)
        {
            string html = strHtml;
            html = html.Replace("<br />", "\r\n");
            html = html.Replace("&lt;", "<");
            html = html.Replace("&gt;", ">");
            html = html.Replace("&quot;", "\"");
            html = html.Replace("&#39;", "'");

            return html;
        }
        #endregion

        #region 模板替换
        /// <summary>
        /// Matches a data label "&lt;!--$ ... $--&gt;". Singleline lets a label span lines, and the
        /// lazy body ends each label at the first "$--&gt;". AllLabel is the whole comment and
        /// label is its inside.
        /// </summary>
        private static Regex rx = new Regex(@"(?<AllLabel>\<!--\$(?<label>.*?)\$--\>)", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static Regex cusrx = new Regex(@"(?<CustomName>\{@YX_\w+\})", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);
        /// <summary>
        /// Captures the pager block between "&lt;$&gt;" and "&lt;/$&gt;" together with its
        /// "&lt;pager(size,style)&gt;" or "&lt;pager2(...)&gt;" tag. The style and the closing
        /// parenthesis are optional, so "&lt;pager(10&gt;" also matches with PageSize 10.
        /// </summary>
        private static string pageItem = @"(?<AllPagerStr>\<\$\>[\s\S]*?(?<Pager>\<pager(2)?\((?<PageSize>\b\d+\b)(\,(?<PagerStyle>\b\d+\b))?\)?\>)[\s\S]*?\<\/\$\>)";//pager/pager2(记录数,样式)     <$><pager2(15,1)><a href="?page=1">首页</a> <a href="?page=<pager b=-1/>">上一页</a> <pager b=1/>/<pager b=2/> <a href="?page=<pager b=1/>">下一页</a> <a href="?page=<pager b=2/>">尾页</a> 共<pagecount/>页</pager></$>
        /// <summary>
        /// The table name between "[*" and "*]". The greedy ".*" stops only at the last "*]" on the
        /// same line.
        /// </summary>
        private static string rxItem = @"\[\*(?<TableName>.*)\*\]";
        /// <summary>
        /// The brace block sets the row count, the row break count, the where clause and the order.
        /// For "{10(2)where(x=1)order&lt;Id desc&gt;}", Total is 10, VValue is 2, Wheres is "x=1"
        /// and OrderName is "Id desc". Wheres is greedy, so it runs to the last ")" before the
        /// order part.
        /// </summary>
        private static string VItem = @"\{(?<Total>\b\d+\b)?(\((?<VValue>\b\d+\b)\))?[\s\S]*?(where\((?<Wheres>.*)\))?[\s\S]?(order\<(?<OrderName>.*)\>)?\}";//{^[Total](标签*条数[可选]^)[*(标签^)[param1**param2**param3^](where(标签^)条件^)][order(<字段名#0降序1升序^>)]}
        private static Regex queryStringParamItem = new Regex(@"@(?<QSPItem>[_a-zA-Z]+)@", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);
        /// <summary>
        /// A column item such as "[Title]" or "[Title(20)]", where 20 is the length limit. Because
        /// the whole group is optional, the regex also produces empty matches at every position,
        /// which callers skip.
        /// </summary>
        private static string rxItemPat = @"(?<ItemName>\[(?<HName>\w+)(\((?<PValue>\b\d+\b)?\))?\])?";
        private static Regex rxItemColumn = new Regex(rxItemPat, RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);


        /// <summary>
        /// 取得标签中的数据(静态页面生成)
        /// </summary>
        /// <param name="_input"></param>
        /// <returns></returns>
        public static string GetResultStr(string _input)
        {
            // An empty or null input returns null, not an empty string.
            if (!string.IsNullOrEmpty(_input))
            {
                string _result = _input;
                #region 带自定义属性的标签替换

                //自定义属性
                MatchCollection cusM = cusrx.Matches(_result);
                foreach (Match m in cusM)
                {
                    if (!string.IsNullOrEmpty(m.Value))
                    {
                        try
                        {
                            // Replace changes every copy of the label. Identical labels later in
                            // the list still call GetCusLabelVal, but their Replace finds nothing.
                            _result = _result.Replace(m.Value, CustomData.GetCusLabelVal(m.Value));
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                }
                #endregion

                // System labels are resolved after custom labels and before data labels, so values
                // they produce can form part of the data labels matched next.
                _result = SystemLable.GetSysInfoStr(_result);//系统内置函数

                // no numbers the warnings written for failed labels, counting up through one call.
                int no = 1;
                // Labels are collected from the text after system labels are filled. Each is later
                // replaced by its exact text, so identical labels all get the first one's output.
                MatchCollection theMc = rx.Matches(_result);
                foreach (Match m in theMc)
                {
                    // Every piece is read from the label's inner text, and absent parts come back
                    // as empty strings.
                    string rxStr = Regex.Match(m.Groups["label"].Value, rxItem).Groups["TableName"].ToString();
                    string virtualCount = Regex.Match(m.Groups["label"].Value, VItem).Groups["Total"].ToString();
                    string virtualValue = Regex.Match(m.Groups["label"].Value, VItem).Groups["VValue"].ToString();
                    string virWheres = Regex.Match(m.Groups["label"].Value, VItem).Groups["Wheres"].ToString();


                    // The table name from the label is mapped by tblNameList, and the where clause
                    // is then translated against that mapped table.
                    string tblName = tblNameList.GetTBLName(rxStr);
                    virWheres = tblNameList.GetWhere(virWheres, tblName);

                    #region 自定义属性
                    MatchCollection queryStringParam = queryStringParamItem.Matches(virWheres);

                    string qryItem = "";
                    StringBuilder sb = new StringBuilder();
                    //取得url参数
                    foreach (Match qm in queryStringParam)
                    {
                        string QSParam = qm.Groups["QSPItem"].Value;
                        if (!string.IsNullOrEmpty(QSParam))
                        {
                            // Builds a comma list of placeholder names. A where clause "a=@cid@
                            // and b=@page@" gives ",cid,page", and the leading comma is cut below.
                            sb.Append("," + QSParam);
                        }
                    }
                    qryItem = sb.ToString();

                    if (!string.IsNullOrEmpty(qryItem))
                        qryItem = qryItem.Substring(1);

                    // The placeholders in the where clause are replaced with values by
                    // GetQueryStringParams, using the collected names.
                    virWheres = tblNameList.GetQueryStringParams(virWheres, qryItem);

                    //取得当前url中page参数值,用于数据分页
                    string queryStringPage = tblNameList.GetQueryStringParams("@page@", "page");
                    if (queryStringPage.Equals("@page@"))
                        queryStringPage = "1";
                    #endregion
                    //取得Order排序字段
                    string virOrOrder = Regex.Match(m.Groups["label"].Value, VItem).Groups["OrderName"].ToString();
                    //==========================================
                    string pageSize = "";//分页的记录数
                    string pagerStyle = "";
                    string allPagerStr = "";
                    string Pager = "";



                    allPagerStr = Regex.Match(m.Groups["label"].Value, pageItem).Groups["AllPagerStr"].ToString();
                    Pager = Regex.Match(m.Groups["label"].Value, pageItem).Groups["Pager"].ToString();
                    pageSize = Regex.Match(m.Groups["label"].Value, pageItem).Groups["PageSize"].ToString();
                    pagerStyle = Regex.Match(m.Groups["label"].Value, pageItem).Groups["PagerStyle"].ToString();

												//如果pager 的样式标识不为1,则为0
												if ( pagerStyle != "1" )
																pagerStyle = "0";

                    #region 替换字段名


                    string pageText = "";
                    // The order text is translated with the same table mapping as the where
                    // clause.
                    virOrOrder = tblNameList.GetWhere(virOrOrder, tblName);
                    string newOutFieldLabel = (string)m.Groups["label"].Value.Clone();
                    string newAllLabel = (string)m.Groups["AllLabel"].Value.Clone();
                    // Removing the table block and the brace block leaves the per-row template:
                    // the column items, free markup and the pager block.
                    newOutFieldLabel = Regex.Replace(newOutFieldLabel, rxItem, "");
                    newOutFieldLabel = Regex.Replace(newOutFieldLabel, VItem, "");

                    // Defaults: 5 rows when no count is given, and 0, which inserts no row breaks.
                    if (string.IsNullOrEmpty(virtualCount))
                        virtualCount = "5";
                    if (string.IsNullOrEmpty(virtualValue))
                        virtualValue = "0";


                    string strHeadAndItem = "";
                    StringBuilder colAndItem = new StringBuilder();
                    string strHeadAndItem2 = "";
                    StringBuilder colAndItem2 = new StringBuilder();


                    string strCol = "";
                    string recordStrResult = "";


                    MatchCollection mc_sub = rxItemColumn.Matches(m.Groups["label"].Value);
                    foreach (Match msub in mc_sub)
                    {
                        string item = msub.Groups["ItemName"].Value;
                        if (!string.IsNullOrEmpty(item))
                        {
                            // Two parallel lists are built. For "[Title(20)][Date]",
                            // strHeadAndItem is ",Title,Date" and strHeadAndItem2 is
                            // ",[Title(20)],[Date]"; the second keeps the exact placeholder text
                            // to replace.
                            colAndItem.Append("," + msub.Groups["HName"].Value);
                            colAndItem2.Append("," + item);
                        }
                    }
                    strHeadAndItem = colAndItem.ToString();
                    strHeadAndItem2 = colAndItem2.ToString();


                    #endregion
                    //==========================================
                    if (strHeadAndItem.Length > 2)
                    {
                        if (!string.IsNullOrEmpty(strHeadAndItem.Substring(1)))
                        {
                            strCol = strHeadAndItem.Substring(1);
                            if (!string.IsNullOrEmpty(strCol))
                            {
                                if (!string.IsNullOrEmpty(tblName))
                                {
                                    // Both the key column and the mapped column list must be
                                    // non-empty before any data is read.
                                    string strKey = tblNameList.GetKeyName(tblName);
                                    string colStr = tblNameList.GetColName(strCol, tblName);
                                    if (!string.IsNullOrEmpty(colStr) && !string.IsNullOrEmpty(strKey))
                                    {
                                        #region "<$></$>之间的内容"
                                        StringBuilder recordStr = new StringBuilder();
                                        //调用数据取值函数，并显示在前台
                                        try
                                        {
                                            DataSelect theSel = new DataSelect();
                                            DataRowCollection dra = null;
                                            //如果使用的为page模式
                                            if (string.IsNullOrEmpty(pageSize))
                                            {
                                                // Without a pager tag, a plain query fetches up to
                                                // virtualCount rows.
                                                dra = theSel.GetData(tblName, colStr, virtualCount, virWheres, virOrOrder).Tables[0].Rows;
                                            }
                                            else
                                            {
                                                if (Pager.Contains("pager2"))
                                                {
                                                    // pager2 takes a direction flag instead of an order
                                                    // text: any order containing "desc" gives 1 and
                                                    // anything else 0. For example, "Id desc" gives 1.
                                                    if (virOrOrder.Contains("desc"))
                                                        virOrOrder = "1";
                                                    else
                                                        virOrOrder = "0";
                                                    // A non-numeric page value makes int.Parse throw.
                                                    // The catch below then puts a warning in place of
                                                    // the label.
                                                    dra = theSel.PageSelect(tblName, colStr, strKey, int.Parse(pageSize), int.Parse(queryStringPage), int.Parse(virOrOrder), virWheres).Tables[0].Rows;
                                                }
                                                else
                                                {
                                                    // The plain pager passes the page number, the page
                                                    // size and the original order text to a different
                                                    // GetData overload.
                                                    dra = theSel.GetData(tblName, int.Parse(queryStringPage), int.Parse(pageSize), colStr, strKey, virWheres, virOrOrder).Tables[0].Rows;
                                                }

                                                string url = tblNameList.GetUrl();
                                                // Style "0" asks for text page links, and any other
                                                // style asks for numeric ones; the links are built
                                                // from the current URL.
                                                if (pagerStyle == "0")//文本模式输出页码
                                                    pageText = theSel.PageText(url);//付数字页数预判形式
                                                else
                                                    pageText = theSel.PageTextNumember(url);//纯数字页数预判形式
                                            }

                                            // With zero rows nothing is appended, and since the
                                            // pager is later placed inside the rows' text, the
                                            // label vanishes without a pager either.
                                            if (dra.Count > 0)
                                            {
                                                int r = 1;
                                                foreach (DataRow dr in dra)
                                                {
                                                    string resultstr = "";
                                                    if (dra.Count == 1)//数据库记录为1条时,不带<border>
                                                    {
                                                        resultstr = (string)newOutFieldLabel.Clone();
                                                    }
                                                    else if (r == dra.Count)//处理有多条记录时,最后一条记录不带<border>
                                                    {
                                                        resultstr = (string)newOutFieldLabel.Clone();
                                                    }
                                                    else
                                                    {
                                                        // Every row except the last, or a sole row, has the
                                                        // pager block removed, so it shows once, after the
                                                        // last record. With three rows, rows 1 and 2 lose it
                                                        // and row 3 keeps it. The empty catch absorbs the
                                                        // ArgumentException that String.Replace throws when
                                                        // allPagerStr is empty.
                                                        resultstr = (string)newOutFieldLabel.Clone();
                                                        try
                                                        {
                                                            resultstr = resultstr.Replace(allPagerStr, "");
                                                        }
                                                        catch { }
                                                    }

                                                    // Each placeholder is replaced by its own text, so
                                                    // one written twice in the row template is filled
                                                    // both times.
                                                    foreach (string r_s in strHeadAndItem2.Substring(1).Split(','))
                                                    {
                                                        resultstr = resultstr.Replace(r_s, GetItemValue(r_s, dr, strCol, tblName));
                                                    }
                                                    recordStr.Append(resultstr);
                                                    if (virtualValue != "0")
                                                    {
                                                        // A VValue of n adds "<br>" after every n-th row.
                                                        // With 3 and seven rows, breaks follow rows 3 and 6.
                                                        if (r % int.Parse(virtualValue) == 0)
                                                        {
                                                            recordStr.Append("<br>");
                                                        }
                                                    }
                                                    r++;
                                                }

                                            }



                                        }
                                        catch
                                        {
                                            // Any exception while reading or rendering turns the
                                            // label into a numbered warning that shows its
                                            // original text. Rows already appended before the
                                            // failure stay ahead of the warning.
                                            recordStr.Append("<br>" + "==start==" + "警告" + no + "(此标签存在错误)!" + "请更改源模板!" + "=="
                                                + "\n" + (string)newAllLabel.Clone() + "<br>" + "\n" + "==end=====================" + "\n" + "<br>");
                                            no++;
                                        }

                                        #endregion
                                        #region 分页标签
                                        recordStrResult = recordStr.ToString();

                                        // The pager tag inside the block becomes the page links
                                        // and the "<$>" markers are dropped. When no pager exists,
                                        // both Replace calls below throw on the empty search
                                        // string and are absorbed.
                                        string theValue = (string)allPagerStr.Clone();
                                        try
                                        {
                                            theValue = theValue.Replace(Pager, pageText);
                                        }
                                        catch { }
                                        theValue = theValue.Replace("<$>", "");
                                        theValue = theValue.Replace("</$>", "");


                                        try
                                        {
                                            recordStrResult = recordStrResult.Replace(allPagerStr, theValue);
                                        }
                                        catch { }
                                        #endregion

                                        #region 替换特殊字符
                                        try
                                        {
                                            // The escape markup lets a label's output hold another
                                            // label. "<IN><T>*News*</T><D>5</D><E>Title</E></IN>"
                                            // becomes "<!--$[*News*]{5}[Title]$-->", which the
                                            // next GetResultStr pass expands.
                                            if (recordStrResult.Contains("<IN>"))
                                            {
                                                recordStrResult = recordStrResult.Replace("<IN>", "<!--$").Replace("</IN>", "$-->")
                                                    .Replace("<T>", "[").Replace("</T>", "]").Replace("<E>", "[").Replace("</E>", "]").Replace("<D>", "{").Replace("</D>", "}");
                                            }
                                        }
                                        catch { }
                                        #endregion


                                    }
                                }

                            }

                        }
                        // Every copy of this label's text is replaced, with an empty string when
                        // the checks above did not all pass.
                        _result = _result.Replace(m.Value, recordStrResult);
                    }
                }
                return _result;
            }
            else
                return null;
        }

        /// <summary>
        /// 获取对应字段的值
        /// </summary>
        /// <param name="_itemLabel">形如[Col(20)]</param>
        /// <param name="_row">行记录集</param>
        /// <param name="_colList">字段列表》</param>
        /// <param name="_tblName">表名</param>
        /// <returns></returns>
        private static string GetItemValue(string _itemLabel, DataRow _row, string _colList, string _tblName)
        {
            // The value is found by stripping the item to its bare name and length limit, mapping
            // both the name and the column list through GetColName, and reading the row only if
            // the mapped name is one of the mapped columns; otherwise the result is empty.
            string reslut = "";
            string colName = "";
            if (!string.IsNullOrEmpty(_itemLabel) && !string.IsNullOrEmpty(_colList) && !string.IsNullOrEmpty(_tblName))
            {
                colName = Regex.Match(_itemLabel, rxItemPat).Groups["HName"].Value;
                string pValue = Regex.Match(_itemLabel, rxItemPat).Groups["PValue"].Value;
                string colList = tblNameList.GetColName(_colList, _tblName);
                colName = tblNameList.GetColName(colName, _tblName);
                foreach (string colItem in colList.Split(','))
                {
                    if (colName.Equals(colItem))
                    {
                        reslut = _row[colName].ToString();
                        break;
                    }
                }
                // With a limit of 20 and a 25-character value, the first 20 characters are kept
                // and "..." is added. Values no longer than the limit are left whole.
                if (!string.IsNullOrEmpty(pValue))
                {
                    if (reslut.Length > int.Parse(pValue))
                    {
                        reslut = reslut.Substring(0, int.Parse(pValue)) + "...";
                    }
                }

            }
            return reslut;
        }
        #endregion

        #region 获取模型对象的类别且存入数组中
        /// <summary>
        /// 获取对象属性的类别且存入数组中
        /// </summary>
        /// <param name="stemp"></param>
        /// <returns></returns>
        public static string[] GetTagID(string stemp)
        {
            // Returns null for an empty string and otherwise every comma-separated piece in order.
            // "a,,3" gives ["a", "", "3"], and the empty piece later fails Convert.ToInt32.
            string[] temp = null;
            try
            {
                if (stemp != "")
                {
                    temp = stemp.Split(',');
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return temp;
        }

        #endregion
    }
}
