/*
 * Turns one template label into HTML. Parse picks a handler from Param_LabelType. AricleList, the
 * article-list handler, reads its settings from _LblParams through GetParamValue, queries articles
 * (optionally grouped by child channel) and fills a repeated row template taken from
 * Label_Inserted. That row template is the last {#...#} block in the label. Each article row
 * replaces its [#Articles_...] placeholders, rows are joined with optional table-row breaks, and
 * the joined rows replace the block. AddParameter keeps a parameter list free of duplicate names,
 * and Content exposes Label_Content; all of these work on state already held by the instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ChangeHope.Common;
using ChangeHope.WebPage;
using PelneLor.DALFactory;
using System.Text.RegularExpressions;
using PelneLor.Common;
using System.Web.Security;
using PelneLor.IDAL.OrderInfo;
using System.Web;
using PelneLor.IDAL.ProductInfo;
using PelneLor.Model.UserInfo;

namespace PelneLor.TemplateAction
{
    public partial class LabelParse
    {
        /// <summary>
        /// Single entry point for label rendering: the label type chosen earlier decides which
        /// handler builds the HTML, and the handler's string is returned unchanged.
        /// </summary>
        public string Parse()
        {
            // Each case only forwards to its handler, so supporting a new label type needs both an
            // EnumLabelType value and a case here.
            switch (Param_LabelType)
            {
                //系统参数
                case EnumLabelType.SystemSetup:
                    return SystemParameter();
                //导航及底部版权信：
                case EnumLabelType.HeadOrBottomInfo:
                    return HeadOrBottomInfo();
                //商品列表：
                case EnumLabelType.ProductList:
                    return ProductList();
                //配件列表
                case EnumLabelType.ProductFitting:
                    return ProductFitting();
                //装修：商品列表
                case EnumLabelType.ProductListMakeup:
                    return ProductListMakeup();
                //装修：其它：
                case EnumLabelType.OtherSetup:
                    return Other();
                //根据条件生成新的URL
                case EnumLabelType.CreateURL:
                    return CreateURL();
                  //分类：
                case EnumLabelType.ProductClass:
                    return ProductClass();
                //商品视图：
                case EnumLabelType.ProductContent:
                    return ProductContent();
                //关联商品
                case EnumLabelType.OtherProduct:
                    return OtherProduct();
                //商品品牌
                case EnumLabelType.ProductBrand:
                    return ProductBrand();
                //评论
                case EnumLabelType.Comment:
                    return Comment();
                //评论回复信息
                case EnumLabelType.CommentReplyInfo:
                    return CommentReplyInfo();
                //留言
                case EnumLabelType.LeaveWrod:
                    return LeaveWrod();
                //自由标签
                case EnumLabelType.FreeLabel:
                    return FreeLabel();
                //会员中心
                case EnumLabelType.Member:
                    return Member();
                //搜索框：
                case EnumLabelType.Search:
                    return Search();
                    //会员登录
                case EnumLabelType.MemberLogin:
                    return MemberLogin();
                //友情链接
                case EnumLabelType.FriedLink:
                    return FriedLink();
                //购物车
                case EnumLabelType.ShoppingCar:
                    return ShoppingCar();
                //购物车信息
                case EnumLabelType.ShoppingCarData:
                    return ShoppingCarInfo();
                //收件人信息
                case EnumLabelType.ShoppingInfo:
                    return UserShoppingInfo();
                //发送团购信息
                case EnumLabelType.SendGroupBuyInfo:
                    return SendGroupBuyInfo();
                //文章列表
                case EnumLabelType.AricleList:
                    return AricleList();
                //文章视图
                case EnumLabelType.ArticleContent:
                    return ArticleContent();
                //浏览历史记录
                case EnumLabelType.ScanType:
                    return ScanInfo();
                //浏览历史记录
                case EnumLabelType.History:
                    return HistorySkim();
                //门店列表
                case EnumLabelType.StoreList:
                    return StoreList();
                //门店信息
                case EnumLabelType.StoreInfo:
                    return StoreInfo();
                //门店报修、投诉类型
                case EnumLabelType.StoreType:
                    return StoreType();
                //门店搜索
                case EnumLabelType.StoreSearch:
                    return StoreSearch();
                //商品类型
                case EnumLabelType.ProductType:
                    return ProductType();
                // Any label type without a case renders as an empty string rather than failing, so
                // an unhandled type simply produces no output.
                default:
                    return string.Empty;
            }
        }


        #region 获得公共参数
        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="lp">参数</param>
        /// <param name="list">列表</param>
        private void AddParameter(LabelParameter lp, ref IList<LabelParameter> list)
        {
            // Duplicate check by LPName only: if an entry with the same name is already in the
            // list, the new one is dropped, so the first value added for a name always wins.
            bool isInvist = true;
            foreach (var config in list)
            {
                if (config.LPName.Equals(lp.LPName))
                {
                    isInvist = false;
                    break;
                }
            }
            if (isInvist)
            {
                list.Add(lp);
            }
        }
        /// <summary>
        /// 根据参数名称得到值
        /// </summary>
        /// <param name="ParamName">参数名</param>
        /// <returns>参数值</returns>
        public string GetParamValue(string ParamName)
        {
            // Null means "no usable value" in three cases: no parameters at all, no parameter with
            // this name, or a parameter whose value is the empty string.
            string result = string.Empty;
            if (_LblParams == null)
            {
                return null;
            }
            // Linear scan in array order; only the first parameter whose name matches exactly
            // (case-sensitive Equals) is used.
            for (int i = _LblParams.Length, j = 0; j < i; j++)
            {
                LabelParameter labelParameter = _LblParams[j];
                if (labelParameter.LPName.Equals(ParamName))
                {
                    result = labelParameter.LPValue;
                    break;
                }
            }
            // An empty value is folded into null, so callers only need a null check; for example a
            // ShowRows parameter with value "" reads as null and AricleList falls back to its
            // default of 1.
            return result.Equals(string.Empty) ? null : result;
        }
        #endregion


        /// <summary>
        /// 标签解析后返回值
        /// </summary>
        public string Content
        {
            // Read-only view of the rendered label text held in Label_Content.
            get { return this.Label_Content; }
        }

        #region  获得文章标签
        /// <summary>
        /// 文章列表
        /// </summary>
        /// <returns></returns>
        public string AricleList()
        {
            // The inserted label HTML is both the row template source and, in most modes, the
            // outer wrapper that the rendered rows are put back into.
            string LabelContent = Label_Inserted;
            // Every setting below comes through GetParamValue, so a missing or empty parameter
            // arrives as null. Null is not equal to "" or "0", so each check below treats it
            // accordingly.
            var channelID = GetParamValue("YX:ChannelID");
            var articleProperty = GetParamValue("YX:ArticleProperty");
            var classID = GetParamValue("YX:ClassID");
            var compositorType = GetParamValue("YX:CompositorType");
            var compositorField = GetParamValue("YX:CompositorField");
            var showRows = GetParamValue("YX:ShowRows");
            var showColumns = GetParamValue("YX:ShowColumns");
            var nameCharacter = GetParamValue("YX:NameCharacter");
            var whetherPagination = GetParamValue("YX:WhetherPagination");
            var templetLayout = GetParamValue("YX:TempletLayout");
            var contentCharacter = GetParamValue("YX:ContentCharacter");
            var whetherOmit = GetParamValue("YX:WhetherOmit");
            var isAudit = GetParamValue("YX:IsAudit");
            var showType = GetParamValue("YX:ShowType");
            var typeRows = GetParamValue("YX:TypeRows");
            var typeColumns = GetParamValue("YX:TypeColumns");
            // dp supplies DummyPaht, the prefix put in front of stored image addresses and the
            // default image.
            var dp = new SysParameter();
            // typeRow x typeColumn caps how many child channels are listed when ShowType is "2"; a
            // non-numeric or missing value leaves each factor at 1.
            var typeRow = 1;
            if (ValidateHelper.IsNumber(typeRows))
            {
                typeRow = Convert.ToInt32(typeRows);
            }
            var typeColumn = 1;
            if (ValidateHelper.IsNumber(typeColumns))
            {
                typeColumn = Convert.ToInt32(typeColumns);
            }
            var strArticleChannel = string.Empty;
            // rows x columns is the article count requested per query, e.g. ShowRows 2 and
            // ShowColumns 4 ask for 8 articles; columns also drives the row breaks in table
            // layout.
            var rows = 1;
            if (ValidateHelper.IsNumber(showRows))
            {
                rows = Convert.ToInt32(showRows);
            }
            var columns = 1;
            if (ValidateHelper.IsNumber(showColumns))
            {
                columns = Convert.ToInt32(showColumns);
            }

            // Convert.ToBoolean maps null to false and accepts "True" or "False" in any case; any
            // other text makes it throw a FormatException. This one flag controls the "......"
            // suffix for title, synopsis and content alike.
            var omittedTitle = Convert.ToBoolean(whetherOmit);
            // Starting from " 1=1 " lets every later filter be appended as " and ..." without
            // checking whether it is the first condition.
            var strWhere = " 1=1 ";
            // "0" stands for "no channel filter": the plain list query then skips the Channel LIKE
            // clause.
            var channel = "0";

            // When both the channel and class parameters are "0", the channel comes from the
            // request. q_ChannelTypeId takes priority over q_ChannelId, and strArticleChannel
            // keeps q_ChannelId for building links.
            if (channelID == "0" && classID == "0")
            {
                strArticleChannel = PageRequest.GetQueryString("q_ChannelId");
                var type = PageRequest.GetQueryString("q_ChannelTypeId");
                if (type != "")
                {
                    channel = type;
                }
                else if (strArticleChannel != "")
                {
                    channel = strArticleChannel;
                }
            }
            else
            {
                // A non-zero numeric class narrows the filter to that class; a class of "0"
                // filters by the channel parameter. Any other class value (for example
                // non-numeric) leaves channel at "0". strArticleChannel is set to the channel
                // parameter in every case.
                if (classID != "0" && ValidateHelper.IsNumber(classID))
                {
                    channel = classID;
                }
                else if (classID == "0")
                {
                    channel = channelID;
                }
                strArticleChannel = channelID;
            }

            // Only a numeric position other than "0" adds the property filter, so the value is
            // pasted into the SQL only after the number check.
            if (!string.IsNullOrEmpty(articleProperty) && articleProperty != "0")
            {
                if (ValidateHelper.IsNumber(articleProperty))
                {
                    // SQL Substring is 1-based: ArticleProperty "3" requires the third character
                    // of the Property column to be 1.
                    strWhere = strWhere + " and Substring(Property, " + articleProperty + ", 1) = 1";
                }
            }

            // IsAudit "1" keeps rows with State 1, "2" keeps State 0, and any other value
            // (including null) applies no State filter.
            if (isAudit == "1")
            {
                strWhere = strWhere + " and State=1";
            }
            else if (isAudit == "2")
            {
                strWhere = strWhere + " and State=0";
            }

            var order = "";
            // A null CompositorType passes this check and, not being "0", gives descending order.
            // Only an explicit "" leaves order empty, which sorts by field with no direction.
            if (compositorType != "")
            {
                if (compositorType == "0")
                {
                    order = " asc ";
                }
                else
                {
                    order = " desc ";
                }
            }
            var field = " Id ";
            if (compositorField != "")
            {
                // The field defaults to Id; an unknown or null value also sorts by Id.
                switch (compositorField)
                {
                    case "articleID":
                        field = " Id ";
                        break;
                    case "createTime":
                        field = " CreateTime ";
                        break;
                    case "updateTime":
                        field = " UpdateTime ";
                        break;
                    // "elite" is both a filter and a sort: it keeps only IsElite=1 rows and orders
                    // them by CreateTime.
                    case "elite":
                        strWhere += " and IsElite=1 ";
                        field = " CreateTime ";
                        break;
                    default:
                        field = " Id ";
                        break;
                }
            }


            // Title length defaults to 1 character unless NameCharacter is a number.
            var titLen = 1;
            if (!string.IsNullOrEmpty(nameCharacter))
            {
                if (ValidateHelper.IsNumber(nameCharacter))
                {
                    titLen = Convert.ToInt32(nameCharacter);
                }
            }
            // One length, defaulting to 10, is shared by both the synopsis and content
            // placeholders.
            var meritLen = 10;
            if (ValidateHelper.IsNumber(contentCharacter))
            {
                meritLen = Convert.ToInt32(contentCharacter);
            }

            var sb = new StringBuilder();

            var bll = new PelneLor.BLL.SystemInfo.Article();
            ChangeHope.DataBase.DataByPage dpg = null;
            var bllArticleChannel = new PelneLor.BLL.SystemInfo.ArticleChannel();

            // routineStyle is rebuilt from the row template for every article. columnIndex counts
            // rendered rows from 1 for the whole call, so it is never reset between channels.
            var routineStyle = string.Empty;
            var columnIndex = 1;
            // With no inserted label content nothing is queried and the method returns an empty
            // string.
            if (!string.IsNullOrEmpty(LabelContent))
            {
                var intotherSrt = "";
                var intotherContent = "";
                // Non-greedy, so "{#a#}x{#b#}" yields two separate matches instead of one spanning
                // both.
                var pattern = @"{#(.*?)#}";
                var input = LabelContent;
                var sd = new StringBuilder();

                // Only the last match survives the loop. For
                // "<ul>{#<li>[#Articles_Title]</li>#}</ul>", intotherContent becomes the whole
                // "{#...#}" block and intotherSrt becomes "<li>[#Articles_Title]</li>".
                var mactherCollection = Regex.Matches(input, pattern);
                //在集合中循环添加数据
                foreach (Match matche in mactherCollection)
                {
                    intotherContent = matche.ToString();
                    // Offsets are taken inside the matched text itself, so the start skips the two
                    // characters of "{#" and the end stops before "#}".
                    var intotherStrt = intotherContent.ToString().IndexOf("{#") + 2;
                    var intotherEnd = intotherContent.ToString().IndexOf("#}");
                    if (intotherContent.ToString().Substring(intotherStrt, intotherEnd - intotherStrt).ToString() != null)
                    {
                        intotherSrt = intotherContent.ToString().Substring(intotherStrt, intotherEnd - intotherStrt);
                    }
                }

                // ShowType "2" renders one group per child channel, each being a full copy of the
                // label with its own article rows. Other values render a single article list.
                if (showType == "2")
                {
                    // Child channels are found by Id length: their Id is three characters longer
                    // than the current channel, e.g. channel "001" lists Ids of length 6. At most
                    // typeRow x typeColumn are returned, newest Id first.
                    var dpgChannel = bllArticleChannel.GetList(string.Format(" [order by] Id desc"), typeRow * typeColumn, " and len(Id)=" + (channel.Length + 3));
                    if (dpgChannel.DataReader != null)
                    {
                        // For each child channel a separate article query runs while the channel
                        // reader is still open, and the result is appended to sb.
                        while (dpgChannel.DataReader.Read())
                        {
                            // Articles belong to the child channel when their Channel code starts
                            // with its Id, so deeper descendants are included too.
                            dpg = bll.GetListByWhereAndOrder(strWhere + " and Channel like '" + dpgChannel.DataReader["Id"].ToString() + "%'", rows * columns, field + order);
                            StringBuilder sbss = new StringBuilder();
                            //没有一个记录  用一个空字符串来记录
                            if (intotherSrt != "")
                            {
                                // Without a {#...#} block no rows are rendered, and the group
                                // keeps only the class name, class link and any pager.
                                if (dpg.DataReader != null)
                                {
                                    while (dpg.DataReader.Read())
                                    {
                                        //LabelContent自身这个变量不让重新赋值
                                        routineStyle = intotherSrt;


                                        #region 标签替换执行
                                        // Each placeholder is replaced only when present in the
                                        // template, so unused columns are never read for
                                        // formatting.
                                        if (routineStyle.IndexOf("[#Articles_Title]") > -1)
                                        {
                                            if (omittedTitle)
                                            {
                                                routineStyle = routineStyle.Replace("[#Articles_Title]", StringHelper.SubStringAndAppend(dpg.DataReader["Title"].ToString(), titLen, "......"));
                                            }
                                            else
                                            {
                                                routineStyle = routineStyle.Replace("[#Articles_Title]", StringHelper.SubString(dpg.DataReader["Title"].ToString(), titLen));
                                            }
                                        }
                                        // ImagesSoure "2" uses ImagesAddress as it stands; any
                                        // other source gets the DummyPaht prefix. The default
                                        // image is used only when the combined string ends up
                                        // empty, e.g. source "2" with a blank address.
                                        if (routineStyle.IndexOf("[#Articles_Images]") > -1)
                                        {
                                            var deftultImages = string.Empty;
                                            if (dpg.DataReader["ImagesSoure"].ToString() == "2")
                                            {
                                                deftultImages = dpg.DataReader["ImagesAddress"].ToString();
                                            }
                                            else
                                            {
                                                deftultImages = dp.DummyPaht + dpg.DataReader["ImagesAddress"].ToString();
                                            }
                                            if (string.IsNullOrEmpty(deftultImages))
                                            {
                                                deftultImages = dp.DummyPaht + "images/NaughtImages.gif";
                                            }
                                            routineStyle = routineStyle.Replace("[#Articles_Images]", deftultImages);
                                        }
                                        if (routineStyle.IndexOf("[#Articles_SubTitle]") > -1)
                                        {
                                            routineStyle = routineStyle.Replace("[#Articles_SubTitle]", dpg.DataReader["SubTitle"].ToString());
                                        }
                                        if (routineStyle.IndexOf("[#Articles_Author]") > -1)
                                        {
                                            routineStyle = routineStyle.Replace("[#Articles_Author]", dpg.DataReader["Author"].ToString());
                                        }
                                        if (routineStyle.IndexOf("[#Articles_SouesURL]") > -1)
                                        {
                                            routineStyle = routineStyle.Replace("[#Articles_SouesURL]", dpg.DataReader["LinkUrl"].ToString());
                                        }
                                        // The synopsis comes from the Introduction column and is
                                        // cut to the shared content length.
                                        if (routineStyle.IndexOf("[#Articles_Synopsis]") > -1)
                                        {
                                            if (omittedTitle)
                                            {
                                                routineStyle = routineStyle.Replace("[#Articles_Synopsis]", StringHelper.SubStringAndAppend(dpg.DataReader["Introduction"].ToString(), meritLen, "......"));
                                            }
                                            else
                                            {
                                                routineStyle = routineStyle.Replace("[#Articles_Synopsis]", StringHelper.SubString(dpg.DataReader["Introduction"].ToString(), meritLen));
                                            }
                                        }
                                        if (routineStyle.IndexOf("[#Articles_Content]") > -1)
                                        {
                                            if (omittedTitle)
                                            {
                                                routineStyle = routineStyle.Replace("[#Articles_Content]", StringHelper.SubStringAndAppend(dpg.DataReader["Content"].ToString(), meritLen, "......"));
                                            }
                                            else
                                            {
                                                routineStyle = routineStyle.Replace("[#Articles_Content]", StringHelper.SubString(dpg.DataReader["Content"].ToString(), meritLen));
                                            }
                                        }
                                        if (routineStyle.IndexOf("[#Articles_UpdateTime]") > -1)
                                        {
                                            routineStyle = routineStyle.Replace("[#Articles_UpdateTime]", dpg.DataReader["UpdateTime"].ToString());
                                        }
                                        if (routineStyle.IndexOf("[#Articles_CreateTime]") > -1)
                                        {
                                            routineStyle = routineStyle.Replace("[#Articles_CreateTime]", dpg.DataReader["CreateTime"].ToString());
                                        }

                                        // An article's own LinkUrl, when set, becomes its link.
                                        // Otherwise a content-page URL is built from the channel
                                        // and the article Id.
                                        var artLin = string.Empty;
                                        if (dpg.DataReader["LinkUrl"].ToString() != "")
                                        {
                                            artLin = dpg.DataReader["LinkUrl"].ToString();
                                        }
                                        else
                                        {
                                            // If no channel is known yet, the first linked
                                            // article's Channel code is cut to its first three
                                            // characters ("001002005" becomes "001"). That value
                                            // is then kept for every later link in this call.
                                            if (strArticleChannel == string.Empty)
                                            {
                                                strArticleChannel = dpg.DataReader["Channel"].ToString();
                                                if (strArticleChannel.Length > 2)
                                                {
                                                    strArticleChannel = strArticleChannel.Substring(0, 3);
                                                }
                                            }
                                            // Semicolons separate the query pairs passed to
                                            // Common.UrlStr, and the channel value is URL-encoded
                                            // before being added.
                                            artLin = Common.UrlStr("articlecontent", "q_ChannelId=" + HttpUtility.UrlEncode(strArticleChannel) + ";Id=" + dpg.DataReader["Id"].ToString(), "article/");
                                        }
                                        if (routineStyle.IndexOf("[#Articles_URL]") > -1)
                                        {
                                            routineStyle = routineStyle.Replace("[#Articles_URL]", artLin);
                                        }
                                        #endregion 标签替换执行

                                        // Rows are joined directly; any separators must be part of
                                        // the template inside the block.
                                        sbss.Append(routineStyle);
                                        //有N个输出标签就换行，列的重置
                                        if (!string.IsNullOrEmpty(templetLayout))
                                        {
                                            // In table layout ("1"), a row break is added after
                                            // every columns-th article. With columns 3, breaks
                                            // follow the 3rd, 6th and 9th articles counted across
                                            // the whole call.
                                            if (templetLayout == "1")
                                            {
                                                if (columnIndex % columns == 0)
                                                {
                                                    sbss.Append("</tr><tr>");
                                                }
                                            }
                                        }
                                        columnIndex++;
                                    }
                                }
                            }

                            //完成
                            if (!string.IsNullOrEmpty(whetherPagination))
                            {
                                // A WhetherPagination of "0" appends the pager produced by the
                                // paged query.
                                if (whetherPagination == "0")
                                {
                                    sbss.Append(dpg.ReceptionToolBar);
                                }
                            }

                            // The article query is disposed per channel, before the next child
                            // channel is read.
                            dpg.Dispose();
                            dpg = null;
                            
                            // Each group starts from a fresh copy of the inserted label, so the
                            // placeholders of one channel never leak into the next.
                            var artContent = Label_Inserted;
                            // [#ClassName] and [#Class_Link] take the current child channel's name
                            // and a list-page link using its Id as q_ChannelTypeId.
                            artContent =artContent.Replace("[#ClassName]", dpgChannel.DataReader["Name"].ToString());
                            var artLink = Common.UrlStr("articlelist", "q_ChannelId=" + HttpUtility.UrlEncode(strArticleChannel) + ";q_ChannelTypeId=" + dpgChannel.DataReader["Id"].ToString(), "article/");
                            artContent = artContent.Replace("[#Class_Link]", artLink);
                            // The whole {#...#} block, markers included, is swapped for the
                            // rendered rows, or removed when there are none.
                            if (intotherContent != "")
                            {
                                if (sbss.ToString() != string.Empty)
                                {
                                    artContent = artContent.Replace(intotherContent, sbss.ToString());
                                }
                                else
                                {
                                    artContent = artContent.Replace(intotherContent, "");
                                }
                            }
                            sb.Append(artContent);
                        }
                        // The child-channel reader is released only after all of its groups have
                        // been rendered.
                        dpgChannel.Dispose();
                        dpgChannel = null;
                    }
                }
                else
                {
                    var sbws = new StringBuilder();
                    // Single quotes in the channel are doubled before it enters the LIKE clause;
                    // channel "0" runs the query with only the common filters.
                    dpg = bll.GetListByWhereAndOrder(channel == "0" ? strWhere : strWhere + " and Channel like '" + channel.Replace("'", "''") + "%'", rows * columns, field + order);
                    if (dpg.DataReader != null)
                    {
                        while (dpg.DataReader.Read())
                        {
                            // ShowType "1" always renders from the block text, even an empty one.
                            // Other types fall back to the whole label as the row template when
                            // there is no {#...#} block.
                            if (showType == "1")
                            {
                                routineStyle = intotherSrt;
                            }
                            else
                            {
                                if (intotherSrt != "")
                                {
                                    routineStyle = intotherSrt;
                                }
                                else
                                {
                                    routineStyle = LabelContent;
                                }
                            }
                            #region 标签替换执行
                            // Placeholder handling matches the child-channel branch: the same
                            // columns, lengths, image fallback and link rules.
                            if (routineStyle.IndexOf("[#Articles_Title]") > -1)
                            {
                                if (omittedTitle)
                                {
                                    routineStyle = routineStyle.Replace("[#Articles_Title]", StringHelper.SubStringAndAppend(dpg.DataReader["Title"].ToString(), titLen, "......"));
                                }
                                else
                                {
                                    routineStyle = routineStyle.Replace("[#Articles_Title]", StringHelper.SubString(dpg.DataReader["Title"].ToString(), titLen));
                                }
                            }
                            if (routineStyle.IndexOf("[#Articles_Images]") > -1)
                            {
                                var deftultImages = string.Empty;
                                if (dpg.DataReader["ImagesSoure"].ToString() == "2")
                                {
                                    deftultImages = dpg.DataReader["ImagesAddress"].ToString();
                                }
                                else
                                {
                                    deftultImages = dp.DummyPaht + dpg.DataReader["ImagesAddress"].ToString();
                                }
                                if (string.IsNullOrEmpty(deftultImages))
                                {
                                    deftultImages = dp.DummyPaht + "images/NaughtImages.gif";
                                }
                                routineStyle = routineStyle.Replace("[#Articles_Images]", deftultImages);
                            }
                            if (routineStyle.IndexOf("[#Articles_SubTitle]") > -1)
                            {
                                routineStyle = routineStyle.Replace("[#Articles_SubTitle]", dpg.DataReader["SubTitle"].ToString());
                            }
                            if (routineStyle.IndexOf("[#Articles_Author]") > -1)
                            {
                                routineStyle = routineStyle.Replace("[#Articles_Author]", dpg.DataReader["Author"].ToString());
                            }
                            if (routineStyle.IndexOf("[#Articles_SouesURL]") > -1)
                            {
                                routineStyle = routineStyle.Replace("[#Articles_SouesURL]", dpg.DataReader["LinkUrl"].ToString());
                            }
                            if (routineStyle.IndexOf("[#Articles_Synopsis]") > -1)
                            {
                                if (omittedTitle)
                                {
                                    routineStyle = routineStyle.Replace("[#Articles_Synopsis]", StringHelper.SubStringAndAppend(dpg.DataReader["Introduction"].ToString(), meritLen, "......"));
                                }
                                else
                                {
                                    routineStyle = routineStyle.Replace("[#Articles_Synopsis]", StringHelper.SubString(dpg.DataReader["Introduction"].ToString(), meritLen));
                                }
                            }
                            if (routineStyle.IndexOf("[#Articles_Content]") > -1)
                            {
                                if (omittedTitle)
                                {
                                    routineStyle = routineStyle.Replace("[#Articles_Content]", StringHelper.SubStringAndAppend(dpg.DataReader["Content"].ToString(), meritLen, "......"));
                                }
                                else
                                {
                                    routineStyle = routineStyle.Replace("[#Articles_Content]", StringHelper.SubString(dpg.DataReader["Content"].ToString(), meritLen));
                                }
                            }
                            if (routineStyle.IndexOf("[#Articles_UpdateTime]") > -1)
                            {
                                routineStyle = routineStyle.Replace("[#Articles_UpdateTime]", dpg.DataReader["UpdateTime"].ToString());
                            }
                            if (routineStyle.IndexOf("[#Articles_CreateTime]") > -1)
                            {
                                routineStyle = routineStyle.Replace("[#Articles_CreateTime]", dpg.DataReader["CreateTime"].ToString());
                            }

                            // Link rules match the child-channel branch, including fixing
                            // strArticleChannel from the first article that needs a built link.
                            var artLin = string.Empty;
                            if (dpg.DataReader["LinkUrl"].ToString() != "")
                            {
                                artLin = dpg.DataReader["LinkUrl"].ToString();
                            }
                            else
                            {
                                if (strArticleChannel == string.Empty)
                                {
                                    strArticleChannel = dpg.DataReader["Channel"].ToString();
                                    if (strArticleChannel.Length > 2)
                                    {
                                        strArticleChannel = strArticleChannel.Substring(0, 3);
                                    }
                                }
                                artLin = Common.UrlStr("articlecontent", "q_ChannelId=" + HttpUtility.UrlEncode(strArticleChannel) + ";Id=" + dpg.DataReader["Id"].ToString(), "article/");
                            }
                            if (routineStyle.IndexOf("[#Articles_URL]") > -1)
                            {
                                routineStyle = routineStyle.Replace("[#Articles_URL]", artLin);
                            }
                            #endregion 标签替换执行

                            // Rows build up in sbws and are placed into the label only after the
                            // reader is fully consumed.
                            sbws.Append(routineStyle);
                            if (!string.IsNullOrEmpty(templetLayout))
                            {
                                if (templetLayout == "1")
                                {
                                    // Same break rule as the child-channel branch: one "</tr><tr>"
                                    // after every columns-th article.
                                    if (columnIndex % columns == 0)
                                    {
                                        sbws.Append("</tr><tr>");
                                    }
                                }
                            }
                            columnIndex++;
                        }
                    }
                    //完成

                    var dataHtml = new StringBuilder();
                    if (sbws.ToString() != null)
                    {
                        // With a {#...#} block, the rows replace it inside the label. Without one,
                        // each row already used the whole label as its template, so only the rows
                        // are output.
                        if (intotherContent != "")
                        {
                            LabelContent = LabelContent.Replace(intotherContent, sbws.ToString());
                            dataHtml.Append(LabelContent);
                        }
                        else
                        {
                            dataHtml.Append(sbws.ToString());
                        }
                    }

                    // The pager follows the rendered list when WhetherPagination is "0", and is
                    // added before any class-name substitution.
                    if (!string.IsNullOrEmpty(whetherPagination))
                    {
                        if (whetherPagination == "0")
                        {
                            dataHtml.Append(dpg.ReceptionToolBar);
                        }//生成分页的按钮
                    }
                    // Released before the class lookup, so no article reader stays open while the
                    // channel model is loaded.
                    dpg.Dispose();
                    dpg = null;

                    // ShowType "1" also fills class placeholders from the channel chosen above. If
                    // that channel has no model, [#ClassName] is blanked but [#Class_Link] is left
                    // as it stands.
                    if (showType == "1")
                    {
                        var artContent = dataHtml.ToString();
                        // GetModel gets the resolved channel string, which may be "0" when no
                        // channel or class was given.
                        var model = bllArticleChannel.GetModel(channel);
                        if (model != null)
                        {
                            var artLink = Common.UrlStr("articlelist", "q_ChannelId=" + HttpUtility.UrlEncode(strArticleChannel) + ";q_ChannelTypeId=" + model.Id, "article/");
                            artContent = artContent.Replace("[#Class_Link]", artLink);
                            if (artContent.IndexOf("[#ClassName]") > -1)
                            {
                                artContent = artContent.Replace("[#ClassName]", model.Name);
                            }
                        }
                        else
                        {
                            if (artContent.IndexOf("[#ClassName]") > -1)
                            {
                                artContent = artContent.Replace("[#ClassName]", "");
                            }
                        }
                        sb.Append(artContent);
                    }
                    else
                    {
                        // Other show types output the list without touching class placeholders.
                        sb.Append(dataHtml.ToString());
                    }
                }
            }
            // The result is the concatenation of all groups, or of the single list; it is empty
            // when there was no label content to render.
            return sb.ToString();
        }
        #endregion
    }
}
