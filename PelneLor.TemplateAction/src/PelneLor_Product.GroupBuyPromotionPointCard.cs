/*
 * Builds HTML fragments for group-buy and points pages. GroupBuy is a paged group-buy list in
 * table or tile form, GroupBuyCommend a recommended group-buy grid, ProClass a list of
 * sub-category links, and PointCard a paged list of points-card products. Most read layout
 * settings from a fixed-genre Info element in an XML file under ~/XML, build a field list, a
 * joined table list and WHERE text, and call Product.SalesPromotion. That call returns one page as
 * a DataTable and fills the total row and page counts. ProClass queries categories through
 * Pro_Categories.GetListByColumn instead, and the paged methods clamp their index after the query
 * and write pager markup for client-side Up, Down and Go functions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Xml.XPath;
using System.IO;
using System.Web;
using PelneLor.Model;
using PelneLor.BLL;
using PelneLor.Common;

namespace PelneLor.TemplateAction
{
    /// <summary>
    /// 模版Action类-----商品
    /// </summary>
    public partial class PelneLor_Product
    {

        #region 团购商品列表
        /// <summary>
        /// 团购列表
        /// </summary>
        /// <param name="OrderFiled"></param>
        /// <param name="PageIndex"></param>
        /// <param name="ClassID"></param>
        public static string GroupBuy(string OrderFiled, int PageIndex, string ClassID, int typeID)
        {
            PelneLor.BLL.Websitepz websitepz = new PelneLor.BLL.Websitepz();
            List<WebsitePz> modelList = websitepz.GetId(1);

            // rows and pagecount are filled only by the out parameters of SalesPromotion.
            int rows = 0;
            int pagecount = 0;
            string ImgHeight = "";
            string ImgWidth = "";
            string Url = "";
            int ProNameLen = 0;
            int ContentLen = 0;
            // Unlike the product listings, page size is read directly from a PageSize element. It
            // stays 0 when that element is absent.
            int PageSize = 0;

            XPathDocument doc = new XPathDocument(HttpContext.Current.Server.MapPath("~/XML/GroupBuy.xml"));
            XPathNavigator nav = doc.CreateNavigator();
            // The genre is fixed to Gls. Elements are matched at any depth below each matching
            // Info, and a later match overwrites earlier values.
            XPathNodeIterator it = nav.Select("/GroupBuy/Info[@genre='Gls']");
            while (it.MoveNext())
            {
                XPathNodeIterator inIt = it.Current.SelectDescendants(XPathNodeType.Element, false);

                while (inIt.MoveNext())
                {
                    switch (inIt.Current.Name)
                    {
                        case "ImgHeight":
                            ImgHeight = inIt.Current.Value;
                            break;
                        case "ImgWidth":
                            ImgWidth = inIt.Current.Value;
                            break;
                        case "ProNameLen":
                            // Convert.ToInt32 throws on empty or non-numeric text, which aborts
                            // the whole list.
                            ProNameLen = Convert.ToInt32(inIt.Current.Value);
                            break;
                        case "ContentLen":
                            ContentLen = Convert.ToInt32(inIt.Current.Value);
                            break;
                        case "PageSize":
                            PageSize = Convert.ToInt32(inIt.Current.Value);
                            break;
                        case "Url":
                            Url = inIt.Current.Value;
                            break;
                    }
                }
            }
            StringBuilder builder = new StringBuilder();

            PelneLor.BLL.Product product = new PelneLor.BLL.Product();

            // Fields come from PelneLor_Product (P) and PelneLor_IntePurchase (I). The join is
            // made by P.Pro_ID=I.Pro_ID in the WHERE text, so only products with a group-buy row
            // appear.
            string fileds = " P.Pro_ID,P.Pro_Name,P.Pro_Description,P.Pro_MarketPrice,P.Pro_Stock,P.Pro_SmallImages,P.ProU_ID,I.Pur_ActStartTime,I.Pur_ActEndTime,I.Pur_Deposit,I.Pur_Count,I.Pur_ladderCount,I.Pur_ladderPrice,I.Pur_ActDescription ";
            string tablename = " [PelneLor_Product] P,[PelneLor_IntePurchase] I ";
            string strWhere = " P.Pro_ID=I.Pro_ID ";
            // An empty string or "0" skips the category filter; any other value goes through
            // CodStr into an IN list.
            if (ClassID != string.Empty && ClassID != "0")
            {
                strWhere += " and Pro_CID in (" + PelneLor_Common.CodStr(ClassID) + ")";
            }

            // ProvinceStr is evaluated twice, once to test and once to append, so both calls must
            // agree.
            if (!string.IsNullOrEmpty(PelneLor_Common.ProvinceStr("Pro_Area")))
            {
                strWhere += " and " + PelneLor_Common.ProvinceStr("Pro_Area");
            }
            string orderby = OrderFiled;
            DataTable dt = product.SalesPromotion(fileds, strWhere, tablename, orderby, PageIndex, PageSize, out rows, out pagecount);
            // The page was already fetched with the caller's index, so this only adjusts the
            // number shown. An empty result (pagecount 0) shows page 1.
            if (PageIndex >= pagecount)
            {
                PageIndex = pagecount;
            }
            if (PageIndex <= 0)
            {
                PageIndex = 1;
            }
            builder.Append("<dl class='tuangoutou'>");
            builder.Append("<dt>[$以下$] <span>" + rows + "</span>[ $条结果$]，[$显示方式$] <span>");
            // typeID 0 labels the page with the text-and-image mode and 1 with the image mode. Any
            // other value writes the header and footer but no product markup.
            if (typeID == 0)
            {
                builder.Append("[$图文版$]");
            }
            else if (typeID == 1)
            {
                builder.Append("[$图片版$]");
            }
            builder.Append("</span></dt>");
            builder.Append("<dd>[$共有记录$]<span>" + rows + "</span>[$条$]  [$当前是第$]<span>" + PageIndex + "</span>[$页$]  [$共有$]<span>" + pagecount + "</span>[$页$]  <a href=\"javascript:Up(" + PageIndex + ")\">[$上一页$]</a>  <a href=\"javascript:Down(" + PageIndex + ")\">[$下一页$]</a></dd>");
            builder.Append("</dl>");

            if (typeID == 0)
            {
                builder.Append("<table class='tuwenlist'>");
                builder.Append("<thead><tr><th>[$商品图片$]</th><th>[$商品名称$]</th><th>[$商品简介$]</th><th>团购价格</th><th>商品操作</th></tr></thead><tbody>");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string ladderCount = "";
                    string ladderPrice = "";
                    // A price is shown only when both ladder columns are non-empty, and
                    // Convert.ToString turns DBNull into an empty string. Each column is a
                    // comma-separated list, and only its first entry is used. For example,
                    // "88.5,80" gives "88.50". A non-numeric first entry gives "0.00", and when
                    // either column is empty the price cell shows ￥ with nothing after it.
                    if (Convert.ToString(dt.Rows[i]["Pur_ladderCount"]) != string.Empty && Convert.ToString(dt.Rows[i]["Pur_ladderPrice"]) != string.Empty)
                    {
                        string[] ladderCountArray = dt.Rows[i]["Pur_ladderCount"].ToString().Split(',');
                        string[] ladderPriceArray = dt.Rows[i]["Pur_ladderPrice"].ToString().Split(',');
                        ladderCount = ladderCountArray[0];
                        if (WebUtility.isNumeric(ladderPriceArray[0]))
                        {
                            float ff = Convert.ToSingle(ladderPriceArray[0]);
                            // The f2 format always gives two decimals, using the current culture's
                            // decimal separator.
                            ladderPrice = ff.ToString("f2");
                        }
                        else
                        {
                            ladderPrice = "0.00";
                        }
                    }
                    // The alt text carries the full product name, while the visible name below is
                    // cut to ProNameLen.
                    builder.Append("<tr><td><img src=\"" + SystemicParameter.DummyList + dt.Rows[i]["Pro_SmallImages"] + "\" alt=\"" + dt.Rows[i]["Pro_Name"].ToString() + "\" style=\"width:" + ImgWidth + "; height:" + ImgHeight + "\"></td>");
                    builder.Append("<td><a href=\"" + Url + "?ID=" + dt.Rows[i]["Pro_ID"] + "\">" + WebPublic.SetLen(dt.Rows[i]["Pro_Name"].ToString(), ProNameLen) + "</a></td>");
                    builder.Append("<td><a href=\"" + Url + "?ID=" + dt.Rows[i]["Pro_ID"] + "\">" + WebPublic.SetLen(dt.Rows[i]["Pro_Description"].ToString(), ContentLen) + "</a></td>");
                    builder.Append("<td><span>￥" + ladderPrice + "</span></td>");
                    builder.Append("<td><ul>");
                    // The buy, collect and compare links all point to the same Url?ID= page taken
                    // from the XML.
                    builder.Append("<li class=\"oper1\"><a href=\"" + Url + "?ID=" + dt.Rows[i]["Pro_ID"] + "\">[$购买$]</a></li>");
                    builder.Append("<li class=\"oper2\"><a href=\"" + Url + "?ID=" + dt.Rows[i]["Pro_ID"] + "\">[$收藏$]</a></li>");
                    builder.Append("<li class=\"oper3\"><a href=\"" + Url + "?ID=" + dt.Rows[i]["Pro_ID"] + "\">[$比较$]</a></li>");
                    builder.Append("</ul></td></tr>");
                    // A full-width rule row separates each product from the next.
                    builder.Append("<tr><td colspan='5'><hr/></td></tr>");
                }
                builder.Append("</tbody></table>");
            }
            else if (typeID == 1)
            {
                // In tile mode each product gets its own small table inside one wrapper div, with
                // the ladder price labelled as a group-buy price.
                builder.Append("<div class='tuwenitemlist'>");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string ladderCount = "";
                    string ladderPrice = "";
                    if (Convert.ToString(dt.Rows[i]["Pur_ladderCount"]) != string.Empty && Convert.ToString(dt.Rows[i]["Pur_ladderPrice"]) != string.Empty)
                    {
                        string[] ladderCountArray = dt.Rows[i]["Pur_ladderCount"].ToString().Split(',');
                        string[] ladderPriceArray = dt.Rows[i]["Pur_ladderPrice"].ToString().Split(',');
                        ladderCount = ladderCountArray[0];
                        if (WebUtility.isNumeric(ladderPriceArray[0]))
                        {
                            float ff = Convert.ToSingle(ladderPriceArray[0]);
                            ladderPrice = ff.ToString("f2");
                        }
                        else
                        {
                            ladderPrice = "0.00";
                        }
                    }
                    builder.Append("<table class='tuwenitem'><tbody>");
                    builder.Append("<tr><td><img src=\"" + SystemicParameter.DummyList + dt.Rows[i]["Pro_SmallImages"] + "\" alt=\"" + dt.Rows[i]["Pro_Name"].ToString() + "\" style=\"width:" + ImgWidth + "; height:" + ImgHeight + "\"></td></tr>");
                    builder.Append("<tr><td><a href=\"" + Url + "?ID=" + dt.Rows[i]["Pro_ID"] + "\">" + WebPublic.SetLen(dt.Rows[i]["Pro_Name"].ToString(), ProNameLen) + "</a></td></tr>");
                    builder.Append("<tr><td><a href=\"" + Url + "?ID=" + dt.Rows[i]["Pro_ID"] + "\">" + WebPublic.SetLen(dt.Rows[i]["Pro_Description"].ToString(), ContentLen) + "</a></td></tr>");
                    builder.Append("<tr><td>团购价<span>￥" + ladderPrice + "</span></td></tr>");
                    builder.Append("<tr><td><ul>");
                    builder.Append("<li class=\"oper1\"><a href=\"" + Url + "?ID=" + dt.Rows[i]["Pro_ID"] + "\">[$购买$]</a></li>");
                    builder.Append("<li class=\"oper2\"><a href=\"" + Url + "?ID=" + dt.Rows[i]["Pro_ID"] + "\">[$收藏$]</a></li>");
                    builder.Append("<li class=\"oper3\"><a href=\"" + Url + "?ID=" + dt.Rows[i]["Pro_ID"] + "\">[$比较$]</a></li>");
                    builder.Append("</ul></td></tr>");
                    builder.Append("</tbody></table>");
                }
                builder.Append("</div>");
            }
            // The footer pager with the Go box and Goto input is written for both modes and for an
            // empty result.
            builder.Append("<dl class='tuanggoudi'>");
            builder.Append("<dd>[$共有记录$]<span>" + rows + "</span>[$条$]  [$当前是第$]<span>" + PageIndex + "</span>[$页$]  [$共有$]<span>" + pagecount + "</span>[$页$]  <a href=\"javascript:Up(" + PageIndex + ")\">[$上一页$]</a>  <a href=\"javascript:Down(" + PageIndex + ")\">[$下一页$]</a>  <a href=\"javascript:Go()\">[$跳至$]</a> <input type=\"text\" id=\"Goto\" name=\"Goto\" style=\"width:20px; height:12px\" value=\"" + PageIndex + "\"></input></dd>");
            builder.Append("</dl>");

            return builder.ToString();
        }
        #endregion

        #region 团购--推荐商品列表
        /// <summary>
        ///  团购--推荐商品列表
        /// </summary>
        /// <returns></returns>
        public string GroupBuyCommend()
        {
            // modelList[0] is read below, so GetId(1) must return at least one entry or the
            // indexer throws.
            PelneLor.BLL.Websitepz websitepz = new PelneLor.BLL.Websitepz();
            List<WebsitePz> modelList = websitepz.GetId(1);
            int rows = 0;
            int pagecount = 0;
            string ImgHeight = "";
            string ImgWidth = "";
            string Url = "";
            int ProNameLen = 0;
            // ProLength comes from ShowRows and ProLine from ShowColumns. Their product is the
            // number of items fetched; for example, 2 rows and 4 columns give 8.
            int ProLength = 0, ProLine = 0;

            XPathDocument doc = new XPathDocument(HttpContext.Current.Server.MapPath("~/XML/GroupBuy.xml"));
            XPathNavigator nav = doc.CreateNavigator();
            XPathNodeIterator it = nav.Select("/GroupBuy/Info[@genre='Commend']");
            while (it.MoveNext())
            {
                XPathNodeIterator inIt = it.Current.SelectDescendants(XPathNodeType.Element, false);

                while (inIt.MoveNext())
                {
                    switch (inIt.Current.Name)
                    {
                        case "ImgHeight":
                            ImgHeight = inIt.Current.Value;
                            break;
                        case "ImgWidth":
                            ImgWidth = inIt.Current.Value;
                            break;
                        case "ProNameLen":
                            ProNameLen = Convert.ToInt32(inIt.Current.Value);
                            break;
                        case "ShowRows":
                            ProLength = Convert.ToInt32(inIt.Current.Value);
                            break;
                        case "ShowColumns":
                            ProLine = Convert.ToInt32(inIt.Current.Value);
                            break;
                        case "Url":
                            Url = inIt.Current.Value;
                            break;
                    }
                }
            }


            // ParentPath is used as the required Pro_Area value when sub-sites are enabled.
            Substation substation = new Substation();
            string Path = substation.ParentPath;

            StringBuilder builder = new StringBuilder();
            PelneLor.BLL.Product product = new PelneLor.BLL.Product();

            string fileds = " P.Pro_ID,P.Pro_Name,P.Pro_SmallImages";
            string tablename = " [PelneLor_Product] P,[PelneLor_IntePurchase] I ";
            string strWhere = " P.Pro_ID=I.Pro_ID";
            // With WhetherSites "1", the WHERE text is replaced outright, adding audit and area
            // conditions to the join. Otherwise every product with a group-buy row qualifies.
            if (modelList[0].WhetherSites.ToString() == "1")
            {
                strWhere = " P.Pro_ID=I.Pro_ID and P.Pro_Audit=1 and P.Pro_Area='" + Path + "'";
            }
            string orderby = "P.Pro_ID";
            int PageSize = ProLength * ProLine;
            // Always fetches page 1, ordered by P.Pro_ID, so only the first ProLength times
            // ProLine items are shown.
            DataTable dt = product.SalesPromotion(fileds, strWhere, tablename, orderby, 1, PageSize, out rows, out pagecount);
            for (int i = 0; i < dt.Rows.Count; i++)
            {

                builder.Append("<ul class=\"brand-tj2-1\">");
                builder.Append("<li><img src=\"" + SystemicParameter.DummyList + dt.Rows[i]["Pro_SmallImages"] + "\" style=\"border:#F2F2F2 double 1px; width:" + ImgWidth + "; height:" + ImgHeight + "\"></li>");
                builder.Append("<li><a href=\"" + Url + "?ID=" + dt.Rows[i]["Pro_ID"] + "\">" + WebPublic.SetLen(dt.Rows[i]["Pro_Name"].ToString(), ProNameLen) + "</a></li>");
                builder.Append("</ul>");
                // After every ProLine-th item, a closing and opening pair starts a new brand-tj2
                // list. For example, with ProLine 4 the break follows items 4 and 8. The output
                // opens no outer list itself, and a ProLine of 0 makes the modulo throw
                // DivideByZeroException.
                int j = i + 1;
                if (j % ProLine == 0)
                {
                    builder.Append("</ul><ul class=\"brand-tj2\">");
                }
            }

            return builder.ToString();
        }
        #endregion

        #region 促销热卖-商品分类
        /// <summary>
        /// 促销热卖-商品分类
        /// </summary>
        /// <param name="Class"></param>
        /// <returns></returns>
        public string ProClass(int Class)
        {
            StringBuilder builder = new StringBuilder();
            XPathDocument doc = new XPathDocument(HttpContext.Current.Server.MapPath("~/XML/ProCategories.xml"));
            XPathNavigator nav = doc.CreateNavigator();
            // Settings are read from the ConList Info element of ProCategories.xml.
            XPathNodeIterator it = nav.Select("/Categories/Info[@genre='ConList']");
            string Url = "";
            int Length = 0, Line = 0;

            while (it.MoveNext())
            {
                XPathNodeIterator inIt = it.Current.SelectDescendants(XPathNodeType.Element, false);

                while (inIt.MoveNext())
                {
                    switch (inIt.Current.Name)
                    {
                        case "ShowRows":
                            Length = Convert.ToInt32(inIt.Current.Value);
                            break;
                        case "ShowColumns":
                            Line = Convert.ToInt32(inIt.Current.Value);
                            break;
                        case "Url":
                            Url = inIt.Current.Value;
                            break;
                    }
                }

            }

            PelneLor.BLL.Pro_Categories pro_Categories = new PelneLor.BLL.Pro_Categories();
            // First lists the direct children of Class, meaning categories whose ProC_FatherID
            // equals Class. Each becomes a link that calls the client ProCategroies function with
            // its ProC_ID.
            List<PelneLor.Model.Pro_Categories> CategoriesList = pro_Categories.GetListByColumn("ProC_FatherID", Class);

            builder.Append("<ul class=\"brand-xz2\">");
            if (CategoriesList.Count > 0)
            {
                foreach (PelneLor.Model.Pro_Categories pro_Categories2 in CategoriesList)
                {
                    PelneLor.Model.Pro_Categories model = pro_Categories2;
                    builder.Append("<li><a href=\"javascript:ProCategroies(" + model.ProC_ID + ")\">" + model.ProC_CategroiesName + "</a></li>");
                }
            }
            else
            {
                // When Class has no children, the category whose ProC_ID equals Class is looked up
                // instead. The method then lists the categories whose ProC_FatherID equals that
                // record's ProC_CategroiesID.
                List<PelneLor.Model.Pro_Categories> CategoriesList1 = pro_Categories.GetListByColumn("ProC_ID", Class);
                if (CategoriesList1.Count > 0)
                {
                    List<PelneLor.Model.Pro_Categories> CategoriesList2 = pro_Categories.GetListByColumn("ProC_FatherID", CategoriesList1[0].ProC_CategroiesID);
                    if (CategoriesList2.Count > 0)
                    {
                        foreach (PelneLor.Model.Pro_Categories pro_Categories2 in CategoriesList2)
                        {
                            PelneLor.Model.Pro_Categories model = pro_Categories2;
                            builder.Append("<li><a href=\"javascript:ProCategroies(" + model.ProC_ID + ")\">" + model.ProC_CategroiesName + "</a></li>");
                        }
                    }
                }

            }
            // With no matches at either step, the result is an empty brand-xz2 list.
            builder.Append("</ul>");

            return builder.ToString();
        }
        #endregion

        #region 积分商城
        /// <summary>
        /// 积分商城商品列表
        /// </summary>
        /// <param name="OrderFiled"></param>
        /// <param name="PageIndex"></param>
        /// <param name="ClassID"></param>
        public static string PointCard(string OrderFiled, int PageIndex, string ClassID)
        {
            // Called here and again after the XML is selected, in both cases before DummyList is
            // used in the markup.
            SystemicParameter.SystemicParameters();




            PelneLor.BLL.Websitepz websitepz = new PelneLor.BLL.Websitepz();
            // modelList[0] is read for the WhetherSites check, so GetId(1) must return at least
            // one entry.
            List<WebsitePz> modelList = websitepz.GetId(1);

            int rows = 0;
            int pagecount = 0;
            string ImgHeight = "";
            string ImgWidth = "";
            string Url = "";
            int ProNameLen = 0;
            int ContentLen = 0;
            int PageSize = 0;

            XPathDocument doc = new XPathDocument(HttpContext.Current.Server.MapPath("~/XML/Product.xml"));
            XPathNavigator nav = doc.CreateNavigator();
            // Settings come from the PointGls Info element of Product.xml.
            XPathNodeIterator it = nav.Select("/Product/Info[@genre='PointGls']");
            SystemicParameter.SystemicParameters();

            while (it.MoveNext())
            {
                XPathNodeIterator inIt = it.Current.SelectDescendants(XPathNodeType.Element, false);

                while (inIt.MoveNext())
                {
                    switch (inIt.Current.Name)
                    {
                        case "ImgHeight":
                            ImgHeight = inIt.Current.Value;
                            break;
                        case "ImgWidth":
                            ImgWidth = inIt.Current.Value;
                            break;
                        case "ProNameLen":
                            ProNameLen = Convert.ToInt32(inIt.Current.Value);
                            break;
                        case "ContentLen":
                            ContentLen = Convert.ToInt32(inIt.Current.Value);
                            break;
                        // Page size is read directly from PageSize and is 0 when that element is
                        // missing.
                        case "PageSize":
                            PageSize = Convert.ToInt32(inIt.Current.Value);
                            break;
                        case "Url":
                            Url = inIt.Current.Value;
                            break;
                    }
                }
            }
            StringBuilder builder = new StringBuilder();

            PelneLor.BLL.Product product = new PelneLor.BLL.Product();

            // Fields are joined from PelneLor_Product (P) and PelneLor_OrderCard (O), so only
            // products with an order-card row appear.
            string fileds = " P.Pro_ID,P.Pro_Name,P.Pro_Description,P.Pro_MarketPrice,P.Pro_Stock,P.Pro_ShopPrice,P.Pro_SmallImages,P.ProU_ID,O.OCW_Point,O.OCW_Unit,O.OCW_FaceValue ";
            string tablename = " [PelneLor_Product] P,[PelneLor_OrderCard] O ";
            // DateTime.Now is formatted by the current culture into a quoted literal, and only
            // cards expiring later than that moment are kept.
            string strWhere = " P.Pro_ID=O.Pro_ID and O.OCW_ExpirationDate>'" + System.DateTime.Now + "'";
            if (modelList[0].WhetherSites.ToString() == "1")
            {
                strWhere += " and P.Pro_Audit=1 ";
            }
            // ClassID must parse as an integer to filter, and non-numeric text is dropped without
            // error. Unlike the other lists, "0" is not skipped here: it becomes P.Pro_CID=0.
            if (ClassID != string.Empty)
            {
                int classId;
                if (int.TryParse(ClassID, out classId))
                {
                    strWhere += " and P.Pro_CID=" + classId;
                }
            }

            if (!string.IsNullOrEmpty(PelneLor_Common.ProvinceStr("Pro_Area")))
            {
                strWhere += " and " + PelneLor_Common.ProvinceStr("Pro_Area");
            }
            string orderby = OrderFiled;
            DataTable dt = product.SalesPromotion(fileds, strWhere, tablename, orderby, PageIndex, PageSize, out rows, out pagecount);
            // This clamps only the displayed index; the fetched page is unchanged, and an empty
            // result shows page 1.
            if (PageIndex >= pagecount)
            {
                PageIndex = pagecount;
            }
            if (PageIndex <= 0)
            {
                PageIndex = 1;
            }

            builder.Append("<ul class=\"brand-rg2\">");
            builder.Append("<li class=\"brand-rg2-1\">[$以下$] <span style=\"color:#FF6600\">" + rows + "</span> [$条结果$]，[$显示方式$] [$图文版$]</li>");
            builder.Append("<li class=\"brand-rg2-2\">[$共有记录$]" + rows + "[$条$]  [$当前是第$]" + PageIndex + "[$页$]  [$共有$]" + pagecount + "[$页$]  <a href=\"javascript:Up(" + PageIndex + ")\">[$上一页$]</a>  <a href=\"javascript:Down(" + PageIndex + ")\">[$下一页$]</a>   </li>");
            builder.Append("</ul>");

            builder.Append("<div class='title'>");
            builder.Append("<ul>");
            builder.Append("<li class='one'>[$商品图片$]</li>");
            builder.Append("<li class='two'>[$商品名称$]</li>");
            builder.Append("<li class='three'>[$商品简介$]</li>");
            builder.Append("<li class='four'>[$商品价格$]</li>");
            builder.Append("</ul></div>");


            for (int i = 0; i < dt.Rows.Count; i++)
            {
                builder.Append(" <div id='banner13'>");
                // Detail links always use ProductContent.aspx?ID= regardless of SiteModel, and the
                // image size is fixed at 100 by 100 in both the style and the DrawImage call.
                builder.Append("<ul class='one'><a href=\"" + SystemicParameter.DummyList + "ProductContent.aspx?ID=" + dt.Rows[i]["Pro_ID"] + "\"><img border='0' src=\"" + SystemicParameter.DummyList + dt.Rows[i]["Pro_SmallImages"] + "\" style=\"cursor:hand;width:100px; height:100px\"  onload=\"javascript:DrawImage(this,100,100);\"></a></ul>");
                builder.Append("<ul class='two'><a href=\"" + SystemicParameter.DummyList + "ProductContent.aspx?ID=" + dt.Rows[i]["Pro_ID"] + "\">" + WebPublic.SetLen(dt.Rows[i]["Pro_Name"].ToString(), ProNameLen) + "</a> </ul>");
                builder.Append("<ul class='three'><a href=\"" + SystemicParameter.DummyList + "ProductContent.aspx?ID=" + dt.Rows[i]["Pro_ID"] + "\">" + WebPublic.SetLen(dt.Rows[i]["Pro_Description"].ToString(), ContentLen) + "</a></ul>");
                string Price = "";
                // Without a member in Session, the price is Pro_ShopPrice. With one, it is
                // whatever PelneLor_hyzk returns for the member id and the product's Pro_ID.
                if (System.Web.HttpContext.Current.Session["MemberID"] == null)
                    Price = dt.Rows[i]["Pro_ShopPrice"].ToString();
                else
                    Price = PelneLor_hyzk(Convert.ToInt32(System.Web.HttpContext.Current.Session["MemberID"].ToString()), Convert.ToInt32(dt.Rows[i]["Pro_ID"]));
                builder.Append("<ul class='four'><p class='four_1'><span style='color:#FF0000; font-size:16px; font-weight:bold;'>￥" + Price + "</span></p></ul>");
                builder.Append("<ul class='five'>");
                // Buying goes to Membercenter/CardBuy.aspx with MeId and MeTyId fixed at 0, while
                // the compare link uses the Url setting from the XML.
                builder.Append(" <li class='oper1'><span style=' text-decoration:underline; font-weight:bold;color:#666666'><a href=\"" + SystemicParameter.DummyList + "Membercenter/CardBuy.aspx?ID=" + dt.Rows[i]["Pro_ID"] + "&MeId=0&MeTyId=0\">[$购买$]</a></span></li>");
                builder.Append("\t<li class='oper2'><span style='text-decoration:underline; font-weight:bold; color:#666666'><a href=\"" + SystemicParameter.DummyList + "Collection.aspx?ID=" + dt.Rows[i]["Pro_ID"] + "\">[$收藏$]</a></span></li>");
                builder.Append("<li class='oper3'><span style='text-decoration:underline; font-weight:bold; color:#666666'><a href=\"" + SystemicParameter.DummyList + Url + "?ID=" + dt.Rows[i]["Pro_ID"] + "\">[$比较$]</a></span></li>");
                builder.Append("</ul>");
                builder.Append(" </div>");
            }


            // Unlike the search listing, the footer pager is written even when no rows were
            // returned.
            builder.Append("<ul class=\"brand-rg2\">");
            builder.Append("<li class=\"brand-rg2-2\">[$共有记录$]" + rows + "[$条$]  [$当前是第$]" + PageIndex + "[$页$]  [$共有$]" + pagecount + "[$页$]  <a href=\"javascript:Up(" + PageIndex + ")\">[$上一页$]</a>  <a href=\"javascript:Down(" + PageIndex + ")\">[$下一页$]</a>  <a href=\"javascript:Go()\">[$跳至$]</a> <input type=\"text\" id=\"Goto\" name=\"Goto\" style=\"width:20px; height:12px\" value=\"" + PageIndex + "\"></input></li>");
            builder.Append("</ul>");

            return builder.ToString();
        }
        #endregion
    }
}
