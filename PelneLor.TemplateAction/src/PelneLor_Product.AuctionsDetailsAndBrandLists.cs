/*
 * Renders product template tags as HTML fragments: auction lists and auction placeholders,
 * point-card picks, product detail pieces, brand lists and display-mode links. Most methods call
 * SystemicParameter.SystemicParameters before reading SystemicParameter.DummyList, which prefixes
 * every link and image path. They then fetch rows through Product.SalesPromotion (columns, where,
 * tables, order column, page, page size) and append one ul or li per row. Per-node settings are
 * read from XML/Product.xml by NodeSettings and pulled out with Setting, which falls back to a
 * default. The brand lists end with the shared Pager line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;
using System.Xml.XPath;
using PelneLor.Common;

namespace PelneLor.TemplateAction
{
    /// <summary>
    /// 模板标签调用的其余商品方法（拍卖、积分商城推荐、商品详情各部分、显示方式）
    /// </summary>
    public partial class PelneLor_Product
    {
        #region 拍卖
        /// <summary>
        /// 正在拍卖的商品列表（XML/Product.xml 中 genre=Node 的设置）
        /// </summary>
        public static string Auction(string Node, int PageIndex, string ClassID)
        {
            SystemicParameter.SystemicParameters();
            // Quotes are stripped from Node before it goes into the XPath predicate. A missing
            // file or an unmatched node yields an empty dictionary, so every Setting call below
            // uses its default: PageSize 10, images 100×100, names 20 characters.
            Dictionary<string, string> set = NodeSettings("~/XML/Product.xml", "/Product/Info[@genre='" + Node.Replace("'", "") + "']");
            int rows, pageCount;
            // Lists only audited products whose auction end time has not passed; the two tables
            // are joined on Pro_ID inside the where clause.
            string where = " P.Pro_ID=A.Pro_ID and P.Pro_Audit=1 and A.Auc_EndTime>=getdate()";
            int cid;
            // A ClassID that is not a number, or is zero or negative, adds no category filter.
            if (int.TryParse(ClassID, out cid) && cid > 0)
                where += " and P.Pro_CID=" + cid;
            string area = PelneLor_Common.ProvinceStr("Pro_Area");
            // When ProvinceStr returns a condition for the Pro_Area column, it is ANDed onto the
            // filter; when it returns an empty one, no area filter is added.
            if (!string.IsNullOrEmpty(area))
                where += " and " + area;
            // Rows are ordered on Auc_EndTime, and PageIndex selects the page within the node's
            // PageSize.
            DataTable dt = new PelneLor.BLL.Product().SalesPromotion(" P.Pro_ID,P.Pro_Name,P.Pro_SmallImages,A.Auc_Price,A.Auc_EndTime ",
                where, " [PelneLor_Product] P,[PelneLor_Auction] A ", "A.Auc_EndTime", PageIndex, Setting(set, "PageSize", 10), out rows, out pageCount);
            StringBuilder sb = new StringBuilder();
            foreach (DataRow row in dt.Rows)
            {
                string url = SystemicParameter.DummyList + "AuctionContent.aspx?ID=" + row["Pro_ID"];
                sb.Append("<ul>");
                sb.Append("<li><a href=\"" + url + "\"><img border='0' src=\"" + SystemicParameter.DummyList + row["Pro_SmallImages"] + "\" width=\"" + Setting(set, "ImgWidth", 100) + "\" height=\"" + Setting(set, "ImgHeight", 100) + "\" /></a></li>");
                // Names are cut to ProNameLen (default 20) by WebPublic.SetLen before
                // HTML-encoding.
                sb.Append("<li><a href=\"" + url + "\">" + HttpUtility.HtmlEncode(WebPublic.SetLen(row["Pro_Name"], Setting(set, "ProNameLen", 20))) + "</a></li>");
                sb.Append("<li>拍卖价:￥<span style=\"color:#FF6600\">" + row["Auc_Price"] + "</span>元</li>");
                sb.Append("</ul>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 拍卖商品详细页：替换页面模板中的 {$字段$}
        /// </summary>
        public static string AuctionContent(string Shtml, string ProId, int PageIndex)
        {
            int id;
            // With an empty template or a non-numeric ProId, the template comes back unchanged,
            // placeholders included.
            if (string.IsNullOrEmpty(Shtml) || !int.TryParse(ProId, out id))
                return Shtml;
            int rows, pageCount;
            // Requests page 1 with a size of 1, so only the first matching auction row for the
            // product is used.
            DataTable dt = new PelneLor.BLL.Product().SalesPromotion(
                " P.Pro_ID,P.Pro_Name,P.Pro_MarkPic,P.Pro_MarketPrice,P.Pro_Description,P.Pro_Content,A.Auc_ActName,A.AUc_ActDescription,A.Auc_StartTime,A.Auc_EndTime,A.Auc_Price,A.Auc_PriceRange,A.Auc_Deposit ",
                " P.Pro_ID=A.Pro_ID and P.Pro_ID=" + id, " [PelneLor_Product] P,[PelneLor_Auction] A ", "A.Auc_EndTime", 1, 1, out rows, out pageCount);
            // A product with no auction row leaves the template untouched.
            if (dt.Rows.Count == 0)
                return Shtml;
            DataRow row = dt.Rows[0];
            StringBuilder sb = new StringBuilder(Shtml);
            sb.Replace("{$ID$}", row["Pro_ID"].ToString());
            // Only the product name and the auction name are HTML-encoded; every other field is
            // inserted exactly as stored.
            sb.Replace("{$name$}", HttpUtility.HtmlEncode(row["Pro_Name"].ToString()));
            sb.Replace("{$breviaryImg$}", row["Pro_MarkPic"].ToString());
            sb.Replace("{$marketPrice$}", row["Pro_MarketPrice"].ToString());
            sb.Replace("{$introduce$}", row["Pro_Description"].ToString());
            sb.Replace("{$description$}", row["Pro_Content"].ToString());
            sb.Replace("{$auctionName$}", HttpUtility.HtmlEncode(row["Auc_ActName"].ToString()));
            sb.Replace("{$auctionDescription$}", row["AUc_ActDescription"].ToString());
            sb.Replace("{$startTime$}", row["Auc_StartTime"].ToString());
            sb.Replace("{$endTime$}", row["Auc_EndTime"].ToString());
            sb.Replace("{$price$}", row["Auc_Price"].ToString());
            sb.Replace("{$priceRange$}", row["Auc_PriceRange"].ToString());
            sb.Replace("{$deposit$}", row["Auc_Deposit"].ToString());
            return sb.ToString();
        }
        #endregion

        #region 积分商城
        /// <summary>
        /// 积分商城商品列表（Node 为模板中的节点名，列表设置取 PointGls）
        /// </summary>
        public static string PointCardList(string Node, string OrderFiled, int PageIndex, string ClassID)
        {
            // Node is not passed on; only the order field, page and class reach PointCard.
            return PointCard(OrderFiled, PageIndex, ClassID);
        }

        /// <summary>
        /// 积分商城推荐商品（最新的 10 个未过期点卡商品）
        /// </summary>
        public static string PointCardCommend()
        {
            SystemicParameter.SystemicParameters();
            int rows, pageCount;
            // Joins products to PelneLor_OrderCard and keeps cards whose OCW_ExpirationDate is
            // still ahead. The rows are ordered on OCW_CreateDate, and page 1 holds 10 items.
            DataTable dt = new PelneLor.BLL.Product().SalesPromotion(" P.Pro_ID,P.Pro_Name,P.Pro_SmallImages,O.OCW_Point ",
                " P.Pro_ID=O.Pro_ID and O.OCW_ExpirationDate>getdate()", " [PelneLor_Product] P,[PelneLor_OrderCard] O ",
                "O.OCW_CreateDate", 1, 10, out rows, out pageCount);
            StringBuilder sb = new StringBuilder();
            foreach (DataRow row in dt.Rows)
            {
                string url = SystemicParameter.DummyList + "ProductContent.aspx?ID=" + row["Pro_ID"];
                sb.Append("<ul class=\"brand-tj2-1\">");
                // Image size and name length are fixed here at 100×100 and 20 characters; no XML
                // node settings are read.
                sb.Append("<li><a href=\"" + url + "\"><img border='0' src=\"" + SystemicParameter.DummyList + row["Pro_SmallImages"] + "\" width=\"100\" height=\"100\" /></a></li>");
                sb.Append("<li><a href=\"" + url + "\">" + HttpUtility.HtmlEncode(WebPublic.SetLen(row["Pro_Name"], 20)) + "</a></li>");
                sb.Append("<li>[$所需积分$]：" + row["OCW_Point"] + "</li>");
                sb.Append("</ul>");
            }
            return sb.ToString();
        }
        #endregion

        #region 商品详细页
        /// <summary>
        /// 商品介绍
        /// </summary>
        public static string ProContents(string ID)
        {
            PelneLor.Model.Product pro = GetProduct(ID);
            // GetProduct returns null for a non-numeric ID or an unknown product, and that becomes
            // an empty string.
            return pro == null ? string.Empty : pro.Pro_Content;
        }

        /// <summary>
        /// 商品基本信息（名称、编号、价格、库存、重量）
        /// </summary>
        public static string Productxx(int ID)
        {
            PelneLor.Model.Product pro = GetProduct(ID.ToString());
            if (pro == null)
                return string.Empty;
            // The shop price is the default. When Session MemberID is set, the string from
            // PelneLor_hyzk for that member and product replaces it.
            string price = Convert.ToString(pro.Pro_ShopPrice);
            if (HttpContext.Current.Session["MemberID"] != null)
                price = PelneLor_hyzk(Convert.ToInt32(HttpContext.Current.Session["MemberID"]), pro.Pro_ID);
            StringBuilder sb = new StringBuilder("<ul>");
            sb.Append("<li>[$商品名称$]：" + HttpUtility.HtmlEncode(pro.Pro_Name) + "</li>");
            sb.Append("<li>[$商品编号$]：" + HttpUtility.HtmlEncode(pro.Pro_NO) + "</li>");
            sb.Append("<li>[$市场价$]：￥" + pro.Pro_MarketPrice + "</li>");
            sb.Append("<li>[$商城价$]：<span style='color:#FF0000'>￥" + price + "</span></li>");
            sb.Append("<li>[$数量$]：" + pro.Pro_Stock + "</li>");
            sb.Append("<li>重量：" + pro.Pro_Weight + "</li>");
            sb.Append("</ul>");
            return sb.ToString();
        }

        /// <summary>
        /// 商品简介
        /// </summary>
        public static string Proxx(int ID)
        {
            PelneLor.Model.Product pro = GetProduct(ID.ToString());
            return pro == null ? string.Empty : pro.Pro_Description;
        }

        /// <summary>
        /// 商品的相关文章（Pro_RelatingArtID 中的文章）
        /// </summary>
        public static string Proxgwz(string ID)
        {
            PelneLor.Model.Product pro = GetProduct(ID);
            if (pro == null || string.IsNullOrEmpty(pro.Pro_RelatingArtID))
                return string.Empty;
            SystemicParameter.SystemicParameters();
            StringBuilder sb = new StringBuilder("<ul>");
            // Pro_RelatingArtID is a comma list of article ids, and non-numeric entries, such as
            // the empty piece after a trailing comma, are skipped. For example, "3,x,7," looks up
            // articles 3 and 7 only.
            foreach (string artId in pro.Pro_RelatingArtID.Split(','))
            {
                int aid;
                if (!int.TryParse(artId, out aid))
                    continue;
                PelneLor.Model.Velvilix_Article article = new PelneLor.BLL.VelvilixArticle().GetSingleArticleInfo(aid.ToString());
                // A missing article, or one without a title, adds no list item.
                if (article != null && !string.IsNullOrEmpty(article.title))
                {
                    // 文章由所属频道目录下的 info.aspx?id= 显示
                    object dir = PelneLor.DBUtility.SqlHelper.ExecuteScalar(PelneLor.DBUtility.SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text,
                        "Select YX_DirName from YX_InforChannel where YX_ID=@ID", new System.Data.SqlClient.SqlParameter("@ID", article.channelID));
                    // Each related article costs two lookups, one for the article and one for its
                    // channel directory, so the list of n ids issues up to 2n queries.
                    sb.Append("<li><a href=\"" + SystemicParameter.DummyList + dir + "/info.aspx?id=" + aid + "\">" + HttpUtility.HtmlEncode(article.title) + "</a></li>");
                }
            }
            sb.Append("</ul>");
            return sb.ToString();
        }

        /// <summary>
        /// 最近上架商品的图片
        /// </summary>
        public static string Prozjtp(int ShowNum)
        {
            SystemicParameter.SystemicParameters();
            int rows, pageCount;
            // ShowNum is the size of page 1, ordered on Pro_CreateTime, over audited products
            // only.
            DataTable dt = new PelneLor.BLL.Product().SalesPromotion(" P.Pro_ID,P.Pro_Name,P.Pro_SmallImages ", " P.Pro_Audit=1 ",
                " [PelneLor_Product] P ", "P.Pro_CreateTime", 1, ShowNum, out rows, out pageCount);
            StringBuilder sb = new StringBuilder("<ul>");
            foreach (DataRow row in dt.Rows)
            {
                // The name goes inside the alt attribute, so it is attribute-encoded rather than
                // HTML-encoded.
                sb.Append("<li><a href=\"" + SystemicParameter.DummyList + "ProductContent.aspx?ID=" + row["Pro_ID"] + "\"><img border='0' src=\"" + SystemicParameter.DummyList + row["Pro_SmallImages"] + "\" alt=\"" + HttpUtility.HtmlAttributeEncode(row["Pro_Name"].ToString()) + "\" width=\"100\" height=\"100\" /></a></li>");
            }
            sb.Append("</ul>");
            return sb.ToString();
        }

        /// <summary>
        /// 商品图片（模板节点 Node 的宽高设置，显示 ShowCount 张）
        /// </summary>
        public static string ProAlbum(string Node, string ID, int ShowCount)
        {
            PelneLor.Model.Product pro = GetProduct(ID);
            if (pro == null)
                return string.Empty;
            SystemicParameter.SystemicParameters();
            Dictionary<string, string> set = NodeSettings("~/XML/Product.xml", "/Product/Info[@genre='" + Node.Replace("'", "") + "']");
            StringBuilder sb = new StringBuilder("<ul>");
            int shown = 0;
            // There are only two candidate images, MarkPic then SmallImages. So ShowCount 5 still
            // shows at most two, ShowCount 1 shows the first non-empty one, and 0 or less shows
            // none.
            foreach (string img in new string[] { pro.Pro_MarkPic, pro.Pro_SmallImages })
            {
                if (string.IsNullOrEmpty(img) || shown >= ShowCount)
                    continue;
                // Width and height come from the node's ImgWidth and ImgHeight and default to
                // 300×300.
                sb.Append("<li><img src=\"" + SystemicParameter.DummyList + img + "\" width=\"" + Setting(set, "ImgWidth", 300) + "\" height=\"" + Setting(set, "ImgHeight", 300) + "\" alt=\"[$点击查看大图$]\" /></li>");
                shown++;
            }
            sb.Append("</ul>");
            return sb.ToString();
        }

        /// <summary>
        /// 同一商品的购买记录（最近 Rows 条，名称截取 NameLen 字）
        /// </summary>
        public static string Buys(int Rows, int NameLen, int ID)
        {
            int rows, pageCount;
            // Order lines are joined to their orders and filtered by ProductID. Rows is the size
            // of page 1, ordered on OrderDate.
            DataTable dt = new PelneLor.BLL.Product().SalesPromotion(" L.OrderId,L.ProductName,L.Quantity,O.OrderDate ",
                " L.OrderId=O.OrderId and L.ProductID=" + ID, " [PelneLor_LineItem] L,[PelneLor_Orders] O ", "O.OrderDate", 1, Rows, out rows, out pageCount);
            StringBuilder sb = new StringBuilder("<ul>");
            foreach (DataRow row in dt.Rows)
            {
                sb.Append("<li>" + HttpUtility.HtmlEncode(WebPublic.SetLen(row["ProductName"], NameLen)) + " × " + row["Quantity"] + " " + row["OrderDate"] + "</li>");
            }
            sb.Append("</ul>");
            return sb.ToString();
        }
        #endregion

        #region 列表
        /// <summary>
        /// 商品列表（按地址栏 Ty 选择的显示方式）
        /// </summary>
        public static string ProductList1(string Node, string OrderFiled, int PageIndex, string ClassID, string Ty)
        {
            return ProductCommunal1(Node, OrderFiled, PageIndex, ClassID, Ty);
        }

        /// <summary>
        /// 品牌下的商品列表（图文版：图片、名称、简介、价格），按 OrderFiled 排序，每页 PageSize 个
        /// </summary>
        public static string ProductBrandList(string OrderFiled, int PageIndex, string BrandID, int PageSize)
        {
            SystemicParameter.SystemicParameters();
            int brand, rows, pageCount;
            // A non-numeric BrandID leaves brand at 0, so the query filters on Brand_ID=0.
            int.TryParse(BrandID, out brand);
            // OrderFiled is used as a column name only if it consists of letters and underscores.
            // "Pro_ShopPrice" gives P.Pro_ShopPrice, while "Pro Name" or null falls back to
            // P.Pro_ID.
            string order = System.Text.RegularExpressions.Regex.IsMatch(OrderFiled ?? string.Empty, "^[A-Za-z_]+$") ? "P." + OrderFiled : "P.Pro_ID";
            DataTable dt = new PelneLor.BLL.Product().SalesPromotion(" P.Pro_ID,P.Pro_Name,P.Pro_SmallImages,P.Pro_Description,P.Pro_ShopPrice ",
                " P.Pro_Audit=1 and P.Brand_ID=" + brand, " [PelneLor_Product] P ", order, PageIndex, PageSize, out rows, out pageCount);
            StringBuilder sb = new StringBuilder();
            foreach (DataRow row in dt.Rows)
            {
                string url = SystemicParameter.DummyList + "ProductContent.aspx?ID=" + row["Pro_ID"];
                sb.Append("<ul>");
                sb.Append("<li><a href=\"" + url + "\"><img border='0' src=\"" + SystemicParameter.DummyList + row["Pro_SmallImages"] + "\" width=\"100\" height=\"100\" /></a></li>");
                sb.Append("<li><a href=\"" + url + "\">" + HttpUtility.HtmlEncode(WebPublic.SetLen(row["Pro_Name"], 30)) + "</a></li>");
                sb.Append("<li>" + HttpUtility.HtmlEncode(WebPublic.SetLen(row["Pro_Description"], 100)) + "</li>");
                sb.Append("<li>[$商城价$]：￥" + row["Pro_ShopPrice"] + "</li>");
                sb.Append("</ul>");
            }
            // The page line goes after the rows, using the total row count and page count that
            // SalesPromotion returned.
            sb.Append(Pager(rows, PageIndex, pageCount));
            return sb.ToString();
        }

        /// <summary>
        /// 品牌下的商品列表，按 OrderFiled 排序，每页 PageSize 个
        /// </summary>
        public static string ProductBrandCommunal(string OrderFiled, int PageIndex, string BrandID, int PageSize)
        {
            SystemicParameter.SystemicParameters();
            int brand, rows, pageCount;
            int.TryParse(BrandID, out brand);
            // Uses the same brand filter and sort-column rule as ProductBrandList, but without the
            // description column and with names cut to 20.
            string order = System.Text.RegularExpressions.Regex.IsMatch(OrderFiled ?? string.Empty, "^[A-Za-z_]+$") ? "P." + OrderFiled : "P.Pro_ID";
            DataTable dt = new PelneLor.BLL.Product().SalesPromotion(" P.Pro_ID,P.Pro_Name,P.Pro_SmallImages,P.Pro_ShopPrice ",
                " P.Pro_Audit=1 and P.Brand_ID=" + brand, " [PelneLor_Product] P ", order, PageIndex, PageSize, out rows, out pageCount);
            StringBuilder sb = new StringBuilder();
            foreach (DataRow row in dt.Rows)
            {
                string url = SystemicParameter.DummyList + "ProductContent.aspx?ID=" + row["Pro_ID"];
                sb.Append("<ul>");
                sb.Append("<li><a href=\"" + url + "\"><img border='0' src=\"" + SystemicParameter.DummyList + row["Pro_SmallImages"] + "\" width=\"100\" height=\"100\" /></a></li>");
                sb.Append("<li><a href=\"" + url + "\">" + HttpUtility.HtmlEncode(WebPublic.SetLen(row["Pro_Name"], 20)) + "</a></li>");
                sb.Append("<li>[$商城价$]：￥" + row["Pro_ShopPrice"] + "</li>");
                sb.Append("</ul>");
            }
            sb.Append(Pager(rows, PageIndex, pageCount));
            return sb.ToString();
        }

        /// <summary>
        /// 商品列表的显示方式切换（图文版 / 图片版），链接到 Url，参数 Ty
        /// </summary>
        public static string ProductShowMode(string Url, string ClassID)
        {
            // ClassID is URL-encoded, with null turned into an empty string. The two links differ
            // only in Ty: 1 for the text-and-image layout, 2 for the image layout.
            string link = SystemicParameter.DummyList + Url + "?ID=" + HttpUtility.UrlEncode(ClassID ?? string.Empty) + "&Ty=";
            return "[$显示方式$]：<a href=\"" + link + "1\">[$图文版$]</a> <a href=\"" + link + "2\">[$图片版$]</a>";
        }

        /// <summary>
        /// 推荐商品（Pro_Designation 含 Designation 的商品，名称截取 NameLen 字）
        /// </summary>
        public static string Productr(string Designation, string NameLen)
        {
            SystemicParameter.SystemicParameters();
            int len;
            // A non-numeric NameLen falls back to 20 characters.
            if (!int.TryParse(NameLen, out len))
                len = 20;
            int rows, pageCount;
            DataTable dt = new PelneLor.BLL.Product().SalesPromotion(" P.Pro_ID,P.Pro_Name,P.Pro_ShopPrice ",
                " P.Pro_Audit=1 and P.Pro_Designation like '%" + (Designation ?? string.Empty).Replace("'", "''") + "%'", " [PelneLor_Product] P ",
                "P.Pro_ID", 1, 10, out rows, out pageCount);
            StringBuilder sb = new StringBuilder("<ul>");
            foreach (DataRow row in dt.Rows)
            {
                sb.Append("<li><a href=\"" + SystemicParameter.DummyList + "ProductContent.aspx?ID=" + row["Pro_ID"] + "\">" + HttpUtility.HtmlEncode(WebPublic.SetLen(row["Pro_Name"], len)) + "</a> ￥" + row["Pro_ShopPrice"] + "</li>");
            }
            sb.Append("</ul>");
            return sb.ToString();
        }

        /// <summary>
        /// 地址栏中的团购编号 gid
        /// </summary>
        public static string gid()
        {
            // The value is encoded because it is echoed into the page; a missing gid gives an
            // empty string.
            return HttpUtility.HtmlEncode(HttpContext.Current.Request.QueryString["gid"] ?? string.Empty);
        }
        #endregion

        #region 公共
        /// <summary>
        /// Parses ID and returns the first product from Product.GetId. It returns null when ID is
        /// not an integer or the list comes back empty.
        /// </summary>
        private static PelneLor.Model.Product GetProduct(string ID)
        {
            int id;
            if (!int.TryParse(ID, out id))
                return null;
            List<PelneLor.Model.Product> list = new PelneLor.BLL.Product().GetId(id);
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// 列表下的页码行：页面脚本的 Up/Down 取上一页、下一页
        /// </summary>
        private static string Pager(int rows, int PageIndex, int pageCount)
        {
            // Clamps the displayed page into the range 1..pageCount. PageIndex 7 with pageCount 5
            // shows 5; with pageCount 0, Math.Min gives 0 and Math.Max lifts it to 1.
            PageIndex = Math.Max(1, Math.Min(PageIndex, pageCount));
            // The Up and Down page scripts receive the current page number; this method builds no
            // page URLs itself.
            return "<ul class=\"brand-rg2\"><li>[$共有记录$]" + rows + "[$条$] [$当前是第$]" + PageIndex + "[$页$] [$共有$]" + pageCount + "[$页$] <a href=\"javascript:Up(" + PageIndex + ")\">[$上一页$]</a> <a href=\"javascript:Down(" + PageIndex + ")\">[$下一页$]</a></li></ul>";
        }

        /// <summary>
        /// Maps the app-relative file path and flattens every element under each node matched by
        /// xpath into a name-to-text dictionary. When names repeat, the last one read wins. A
        /// missing file gives an empty dictionary.
        /// </summary>
        private static Dictionary<string, string> NodeSettings(string file, string xpath)
        {
            Dictionary<string, string> set = new Dictionary<string, string>();
            string path = HttpContext.Current.Server.MapPath(file);
            if (!System.IO.File.Exists(path))
                return set;
            XPathNodeIterator it = new XPathDocument(path).CreateNavigator().Select(xpath);
            while (it.MoveNext())
            {
                // With matchSelf false, SelectDescendants walks all nested elements, not only
                // direct children. Value is each element's full text, including that of its own
                // children.
                XPathNodeIterator child = it.Current.SelectDescendants(XPathNodeType.Element, false);
                while (child.MoveNext())
                    set[child.Current.Name] = child.Current.Value;
            }
            return set;
        }

        private static int Setting(Dictionary<string, string> set, string name, int defaultValue)
        {
            int value;
            string text;
            // Returns defaultValue when the key is missing or its text does not parse as an int,
            // for example "abc" or an empty value.
            return set.TryGetValue(name, out text) && int.TryParse(text, out value) ? value : defaultValue;
        }
        #endregion
    }
}
