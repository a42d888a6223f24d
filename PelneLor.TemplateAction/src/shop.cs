/*
 * Builds HTML fragments for shop pages: the shop profile, its notice, guest messages, shop and
 * product listings, group-buy and auction blocks, shop-type links, the shop skin path and stored
 * templates. Most methods find the current shop from the PelneLor_ShopID or PelneLor_Shop cookie
 * or from their arguments. They load rows through BLL objects and append markup to a
 * StringBuilder, which is returned as a string. The listing methods first read display settings
 * (image size, text lengths, rows and columns, URL, paging switch) from an Info element of
 * ~/XML/shop.xml chosen by its genre attribute, then build a WHERE fragment and call a paged BLL
 * query that reports RecordCount and PageCount. No state is shared between calls, but every method
 * reads HttpContext.Current, so each one needs a live request.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Xml.XPath;
using PelneLor.Model;
using PelneLor.BLL;
using PelneLor.DBUtility;
using PelneLor.Common;
using PelneLor.TemplateAction;

namespace PelneLor.TemplateAction
{
    /// <summary>
    /// Holds only methods and no fields; shoply and ProClass are instance methods, so callers need
    /// an instance for those two even though they keep no state.
    /// </summary>
    public class shop
    {
        /// <summary>
        /// 店铺信息
        /// </summary>
        /// <returns></returns>
        public static string shopContent()
        {
            // Renders the profile block for the shop whose SID is in the PelneLor_ShopID cookie;
            // only the first matching shop row is used, and an unknown or missing id yields an
            // empty string.
            PelneLor.BLL.PelneLor_Shop bll = new PelneLor.BLL.PelneLor_Shop();
            StringBuilder sbstr = new StringBuilder();
            // The cookie value is URL-decoded before it is used as the SID lookup key.
            string shopid = HttpUtility.UrlDecode(PelneLor.Web.ProfileCommon.Cookies.getCookie("PelneLor_ShopID", "Value"));
            List<PelneLor.Model.PelneLor_Shop> modellist = bll.GetListByColumn("SID",shopid);
            // Returning early here keeps every modellist[0] access below from running on an empty
            // list.
            if (modellist.Count == 0) return sbstr.ToString();
            PelneLor.BLL.UserCommon bll1 = new PelneLor.BLL.UserCommon();
            PelneLor.BLL.MemberInfo sbll = new PelneLor.BLL.MemberInfo();
            PelneLor.BLL.Product pro = new PelneLor.BLL.Product();
            // The product count is the number of rows the Product BLL returns for the shop owner's
            // UID, not a value stored on the shop row.
            int coun = pro.GetId(Convert.ToInt32(modellist[0].UID)).Count;
            sbstr.Append("<ul class='index_dple'>");
            // AttestationPic is treated as a path relative to the site root, hence the leading
            // "../" for pages one folder down.
            sbstr.Append("<ul class='index_dple1'><img src='../" + modellist[0].AttestationPic + "' style='width:249px; height:168px'></ul>");
            // The [$WebName$] token is written into the title as is, and the click runs the page
            // script myxx.
            sbstr.Append("<ul class='index_dple2'><span style='CURSOR: hand' onClick='myxx();' title='[$WebName$]'>点击收藏本店铺</span></ul></ul>");
            sbstr.Append("<ul class='index_dpcen'>");
            sbstr.Append("<ul><span style='font-weight:700; font-size:14px'>店铺档案：</span></ul>"); 
            // The owner name comes from the UserCommon record keyed by the shop's UID; if that
            // lookup returns null, the .UserName access throws.
            sbstr.Append("<ul>掌柜: "+bll1.GetId(Convert.ToInt32(modellist[0].UID)).UserName+"</ul>");
            sbstr.Append("<ul>卖家信用: " + modellist[0].PrestigeRank + "</ul>");
            sbstr.Append("<ul>商品数: " + coun + " </ul>");
            sbstr.Append("<ul>创店时间: " + modellist[0].StartDate + "</ul>");
            // The address is the cAddrInfo column of the first row returned for the UID; the code
            // assumes at least one member row exists, otherwise Rows[0] throws.
            sbstr.Append("<ul>地址: " + sbll.GetId(modellist[0].UID.ToString()).Rows[0]["cAddrInfo"].ToString() + "</ul>");
            // State 0 maps to the unverified label and 1 to the verified label; any other value
            // leaves jz empty, so the line shows no status text.
            string jz = "";
            if (modellist[0].State == 0) { jz = "未认证"; }
            if (modellist[0].State == 1) { jz = "已认证"; }
            sbstr.Append("<ul>认证信息: " + jz + " </ul></ul>");
            return sbstr.ToString();  
        }

        /// <summary>
        /// 店铺想说
        /// </summary>
        /// <returns></returns>
        public static string shopxs(int style)
        {
            // Produces the fixed-size notice box from the shop's Discription; the style argument
            // is not read. No shop, or an empty description, yields an empty string.
            PelneLor.BLL.PelneLor_Shop bll = new PelneLor.BLL.PelneLor_Shop();
            StringBuilder sbstr = new StringBuilder();
            string shopid = HttpUtility.UrlDecode(PelneLor.Web.ProfileCommon.Cookies.getCookie("PelneLor_ShopID", "Value"));
            List<PelneLor.Model.PelneLor_Shop> modellist = bll.GetListByColumn("SID",shopid);
            if (modellist.Count > 0 && !string.IsNullOrEmpty(modellist[0].Discription))
            {
                // The ids gg, gg1 and gg2 and the fixed 461x150 size with hidden overflow form the
                // container around the description text.
                sbstr.Append("<div id='gg' style='overflow:hidden;height:150px;width:461px;color:black;'>");
                sbstr.Append("<div id='gg1'> ");
                sbstr.Append(" <table width='461px' height='150px' border='0' align='center' cellpadding='0' cellspacing='0'> ");
                sbstr.Append("<tr><td width='461px'>" + modellist[0].Discription + "</br></td></tr> ");
                sbstr.Append(" </td></tr> </table> </div> ");
                sbstr.Append("<div id=gg2></div> </div>");
            }
            return sbstr.ToString();
        }

        /// <summary>
        /// 店铺留言
        /// </summary>
        /// <returns></returns>
        public string shoply()
        {
            // Lists guest messages for the cookie's shop, ten per page, with the page number taken
            // from the "page" request value.
            PelneLor.BLL.PelneLor_LeaveWord leave = new PelneLor.BLL.PelneLor_LeaveWord();
            StringBuilder sbstr = new StringBuilder();
            string gatid = HttpUtility.UrlDecode(PelneLor.Web.ProfileCommon.Cookies.getCookie("PelneLor_ShopID", "Value"));
            string str="";
            // SqlId reduces the cookie value to a parsed integer, so a missing or non-numeric
            // cookie becomes "LW_StoreID = 0".
            str = " LW_StoreID = " + SqlId(gatid);
            List<PelneLor.Model.PelneLor_LeaveWord> modellist = leave.GetListtj(str);
            int Pagesize1 = 1, Pagesize2 = 1;
            // The page count is the ceiling of count/10; for example 23 messages give ceil(2.3) =
            // 3 pages, and 0 messages give 0 pages.
            int Pagecount = Convert.ToInt32(Math.Ceiling(modellist.Count / 10.0).ToString());
            int pageIndex = 1;
            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
            {
                // int.Parse throws FormatException for a non-numeric page value, so only digits
                // are expected here.
                pageIndex = int.Parse(HttpContext.Current.Request["page"]);
            }
            // Out-of-range pages fall back to page 1; with 0 messages Pagecount is 0, so every
            // request lands on page 1 and the loop below runs zero times.
            if (pageIndex > Pagecount || pageIndex <= 0)
            {
                pageIndex = 1;
            }
            // The first row number is 1-based: page 3 gives (3 - 1) * 10 + 1 = 21.
            Pagesize1 = (pageIndex - 1) * 10 + 1;
            if (pageIndex == 1) Pagesize1 = 1;
            // The last row is capped at the list size: with 23 messages, page 3 gives 30, cut to
            // 23, so rows 21 to 23 are rendered (i from 20 to 22).
            Pagesize2 = 10 * pageIndex;
            if (Pagesize2 > modellist.Count)
            {
                Pagesize2 = modellist.Count;
            }
            for (int i = Pagesize1 - 1; i < Pagesize2; i++)
            {
                sbstr.Append("<ul class='ly_main'>");
                // User-entered fields pass through HtmlEncode, so their markup characters appear
                // as text; LW_Time is written as is.
                sbstr.Append("<li>客户留言: [" + HttpUtility.HtmlEncode(modellist[i].LW_UserName) + "]于 <span class='ly_type1'>" + modellist[i].LW_Time + "</span> 的留言</li>");
                sbstr.Append("<li>主　　题: <span class='ly_type2'>" + HttpUtility.HtmlEncode(modellist[i].LW_Title) + "</span></li>");
                // Every message repeats a hidden input with the same id nameid1 holding the
                // decoded shop id; its value attribute is unquoted.
                sbstr.Append("<li>内　　容: " + HttpUtility.HtmlEncode(modellist[i].LW_Content) + "</li><input type='hidden'  name='name1' id='nameid1' value=" + HttpUtility.UrlDecode(PelneLor.Web.ProfileCommon.Cookies.getCookie("PelneLor_ShopID", "Value")) + ">");
                sbstr.Append("<li class='ly_type3'>Email:" + HttpUtility.HtmlEncode(modellist[i].LW_Email) + "　QQ:" + HttpUtility.HtmlEncode(Convert.ToString(modellist[i].LW_QQ)) + "　TEL:" + HttpUtility.HtmlEncode(Convert.ToString(modellist[i].LW_Telephone)) + "</li>");
                sbstr.Append("</ul>");
            }
             // One more copy of the same hidden input is appended after the list, so the field
             // exists even when there are no messages.
             sbstr.Append("<input type='hidden'  name='name1' id='nameid1' value=" + HttpUtility.UrlDecode(PelneLor.Web.ProfileCommon.Cookies.getCookie("PelneLor_ShopID", "Value")) + ">");
            return sbstr.ToString();
        }

        /// <summary>
        /// 店铺留言头文字
        /// </summary>
        /// <param name="SetLen"></param>
        /// <param name="ts"></param>
        /// <returns></returns>
        public static string shoplylist(string SetLen, string ts)
        {
            WebPublic we = new WebPublic();
            // SetLen is the maximum title length passed to WebPublic.SetLen; Convert.ToInt32 turns
            // null into 0 and throws on non-numeric text.
            int decimalism = Convert.ToInt32(SetLen);
            PelneLor.BLL.PelneLor_LeaveWord leave = new PelneLor.BLL.PelneLor_LeaveWord();
            StringBuilder sbstr = new StringBuilder();
            // The shop is taken from the ID query string first, and from the PelneLor_ShopID
            // cookie only when ID is absent or empty.
            string gatid = Convert.ToString(HttpContext.Current.Request.QueryString["ID"]);
            if (gatid == null || gatid == string.Empty || gatid=="")
            {
                gatid = HttpUtility.UrlDecode(PelneLor.Web.ProfileCommon.Cookies.getCookie("PelneLor_ShopID", "Value"));
            }
            string str = "";
            str = " LW_StoreID = " + SqlId(gatid);
            // GetListtop receives ts unchanged, together with the store filter built from the
            // numeric shop id.
            List<PelneLor.Model.PelneLor_LeaveWord> modellist = leave.GetListtop(str, ts);
            int Pagesize1 = 1, Pagesize2 = 1;
            // Paging follows the same ten-per-page rules as shoply; for example page 2 of 15
            // titles renders indexes 10 to 14.
            int Pagecount = Convert.ToInt32(Math.Ceiling(modellist.Count / 10.0).ToString());
            int pageIndex = 1;
            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
            {
                pageIndex = int.Parse(HttpContext.Current.Request["page"]);
            }
            if (pageIndex > Pagecount || pageIndex <= 0)
            {
                pageIndex = 1;
            }
            Pagesize1 = (pageIndex - 1) * 10 + 1;
            if (pageIndex == 1) Pagesize1 = 1;
            Pagesize2 = 10 * pageIndex;
            if (Pagesize2 > modellist.Count)
            {
                Pagesize2 = modellist.Count;
            }
            for (int i = Pagesize1 - 1; i < Pagesize2; i++)
            {
                sbstr.Append("<li>");
                // Titles are shortened first and then HTML-encoded, so the cut is measured on the
                // raw text; every link goes to the message page, not to a single message.
                sbstr.Append("<a href='../Storeshop/shoply.aspx'>·" + HttpUtility.HtmlEncode(WebPublic.SetLen(modellist[i].LW_Title, decimalism)) + "</a></li>");
            }
            return sbstr.ToString(); 
        }

        /// <summary>
        /// 店铺介绍
        /// </summary>
        /// <returns></returns>
        public static string shopjs()
        {
            // Returns the shop introduction (shopjj) as stored HTML for the cookie's shop, or an
            // empty string when the shop is missing or the field is null.
            PelneLor.BLL.PelneLor_Shop bll = new PelneLor.BLL.PelneLor_Shop();
            StringBuilder sbstr = new StringBuilder();
            string shopid = HttpUtility.UrlDecode(PelneLor.Web.ProfileCommon.Cookies.getCookie("PelneLor_ShopID", "Value"));
            List<PelneLor.Model.PelneLor_Shop> modellist = bll.GetListByColumn("SID",shopid);
            if (modellist.Count > 0) sbstr.Append(modellist[0].shopjj ?? "");
            return sbstr.ToString();
        }


        /// <summary>
        /// Renders a paged product grid for one shop.xml Info node. Node picks the genre,
        /// OrderFiled is passed to the BLL as the sort, PageIndex is the requested page, ClassID
        /// filters by category ("0" or empty means all) and ShopID limits the list to one
        /// publisher.
        /// </summary>
        public static string ShopProductCommunal(string Node, string OrderFiled, int PageIndex, string ClassID, string ShopID)
        {
        // Runs before any DummyList value is read, because DummyList prefixes every link and image
        // path built below.
        SystemicParameter.SystemicParameters();
        int RecordCount = 0;
        int PageCount = 0;
        string Height = "";
        string Width = "";
        string urls = "";
        string ShowMode = "";
        string Pagination = "";
        string Condition = "";
        string StyleNameUL = "";
        string StyleNameLi = "";
        //该属性用于显示商品名称多长时截断
        int ProNameLen = 0;
        //该属性用于显示商品简介多长时截断
        int ContentLen = 0;
        //显示商品的行数
        int ShowRows = 0;
        //显示商品的列数
        int ShowColumns = 0;
        //分页时每页显示的商品个数
        int PageSize = 0;
        // The XML file is loaded again on every call; MapPath resolves it under the application
        // root.
        XPathDocument xdoc = new XPathDocument(System.Web.HttpContext.Current.Server.MapPath("~/XML/shop.xml"));
        XPathNavigator xnav = xdoc.CreateNavigator();
        // Node is placed inside the XPath string literal, so a value that contains an apostrophe
        // makes the expression invalid and Select throws.
        XPathNodeIterator x = xnav.Select("/shop/Info[@genre='" + Node + "']");
        while (x.MoveNext())
        {
          // Every descendant element of each matched Info node is visited; a name that appears
          // twice keeps the last value, and a missing element leaves its default ("" or 0).
          XPathNodeIterator children = x.Current.SelectDescendants(XPathNodeType.Element, false);
          while (children.MoveNext())
           {
                 switch (children.Current.Name)
                    {
                            case "ImgHeight":
                                Height = children.Current.Value;
                                break;
                            case "ImgWidth":
                                Width = children.Current.Value;
                                break;
                            case "ProNameLen":
                                // Convert.ToInt32 throws FormatException when a numeric setting is
                                // not an integer, which stops the whole render.
                                ProNameLen = Convert.ToInt32(children.Current.Value);
                                break;
                            case "ContentLen":
                                ContentLen = Convert.ToInt32(children.Current.Value);
                                break;
                            case "ShowRows":
                                ShowRows = Convert.ToInt32(children.Current.Value);
                                break;
                            case "ShowColumns":
                                ShowColumns = Convert.ToInt32(children.Current.Value);
                                break;
                            case "ShowMode":
                                ShowMode = children.Current.Value;
                                break;
                            case "Pagination":
                                Pagination = children.Current.Value;
                                break;
                            case "Condition":
                                Condition = children.Current.Value;
                                break;
                            case "Url":
                                urls = children.Current.Value;
                                break;
                            case "StyleNameUL":
                                StyleNameUL = children.Current.Value;
                                break;
                            case "StyleNameLi":
                                StyleNameLi = children.Current.Value;
                                break;
                    }
               }
             }
             // The page size is rows times columns; for example ShowRows 3 and ShowColumns 4 give
             // 12 products per page, and a missing element makes it 0.
             PageSize = Convert.ToInt32(ShowRows) * Convert.ToInt32(ShowColumns);
             StringBuilder sbstr = new StringBuilder();
             PelneLor.BLL.Product bll = new PelneLor.BLL.Product();
             string the = " *";
             // Only audited products (Pro_Audit=1) are listed; the leading "1=1" lets every
             // optional clause start with " and ".
             string and = " 1=1 and Pro_Audit=1";
             if (Condition != string.Empty && Condition != "")
            {
                   // Condition comes straight from shop.xml and is appended verbatim, so it must
                   // be a valid SQL condition on the product table.
                   and += " and " + Condition;
             }
             // A null ClassID also passes this test, and SqlId turns it into "0", producing
             // Pro_CID=0.
             if (ClassID != string.Empty && ClassID != "0")
            {
                   and += " and Pro_CID=" + SqlId(ClassID);
            }
             if(ShopID!=string.Empty && ShopID!=null)
            {
                   // A shop filter also requires Pro_PutoutTypeId=1, so only products published
                   // with that type value are shown.
                   and += " and Pro_PutoutTypeId=1 and Pro_PutoutID=" + SqlId(ShopID);
             }
             string uStr = OrderFiled;
             // The BLL applies paging from PageIndex and PageSize and reports RecordCount and
             // PageCount through the out parameters.
             List<PelneLor.Model.Product> modellist = bll.GetListByColumn(the, uStr, and, PageIndex, PageSize, out RecordCount, out PageCount);
             // Clamping happens after the query, so it changes only the page number shown in the
             // pager; with PageCount 0 the index first becomes 0 and then 1.
             if (PageIndex > PageCount)
            {
                   PageIndex = PageCount;
            }
             if (PageIndex <= 0)
            {
                  PageIndex = 1;
            }
             for (int i = 0; i < modellist.Count; i++)
            {
                 // The Rows mode and every other ShowMode value emit the same markup.
                 if (ShowMode == "Rows")
                 {
                      sbstr.Append("<ul>");
                      // DrawImage is a page script that gets the configured width and height when
                      // each thumbnail loads; the href is unquoted, so DummyList and the id must
                      // not contain spaces.
                      sbstr.Append("<li><a href= " + PelneLor.Common.SystemicParameter.DummyList + "ProductContent.aspx?ID=" + modellist[i].Pro_ID + "><img border='0' src=\"" + PelneLor.Common.SystemicParameter.DummyList + modellist[i].Pro_SmallImages + "\" width=\"" + Width + "\" height=\"" + Height + "\"   onload=\"javascript:DrawImage(this," + Width + "," + Height + ");\"/></a></li>");
                      sbstr.Append("<li><a href=" + PelneLor.Common.SystemicParameter.DummyList + "ProductContent.aspx?ID=" + modellist[i].Pro_ID+ ">" + PelneLor.Common.WebPublic.SetLen(modellist[i].Pro_Name, ProNameLen) + "</a></li>");
                      sbstr.Append("<li class=\"" + StyleNameLi + "\">优惠价:￥<span style=\"color:#FF6600\">" + modellist[i].Pro_ShopPrice + "</span>元</li>");
                      sbstr.Append("</ul>");
                 }
                else
                  {
                        sbstr.Append("<ul>");
                       sbstr.Append("<li><a href= " + PelneLor.Common.SystemicParameter.DummyList + "ProductContent.aspx?ID=" + modellist[i].Pro_ID + "><img border='0' src=\"" + PelneLor.Common.SystemicParameter.DummyList + modellist[i].Pro_SmallImages + "\" width=\"" + Width + "\" height=\"" + Height + "\"   onload=\"javascript:DrawImage(this," + Width + "," + Height + ");\"/></a></li>");
                       sbstr.Append("<li><a href=" + PelneLor.Common.SystemicParameter.DummyList + "ProductContent.aspx?ID=" + modellist[i].Pro_ID + ">" + PelneLor.Common.WebPublic.SetLen(modellist[i].Pro_Name, ProNameLen) + "</a></li>");
                       sbstr.Append("<li class=\"" + StyleNameLi + "\">优惠价:￥<span style=\"color:#FF6600\">" + modellist[i].Pro_ShopPrice + "</span>元</li>");
                       sbstr.Append("</ul>");
                 }
            }
             // The pager appears only when Pagination is exactly "true"; Up, Down and Go are page
             // scripts that receive the current index.
             if (Pagination == "true")
            {
                   sbstr.Append("<ul class=\"brand-rg2\">");
                   sbstr.Append("<li class=\"brand-rg2-2\">共有记录" + RecordCount + "条  当前是第" + PageIndex + "页  共有" + PageCount + "页  <a href=\"javascript:Up(" + PageIndex + ")\">上一页</a>  <a href=\"javascript:Down(" + PageIndex + ")\">下一页</a>  <a href=\"javascript:Go()\">跳至</a> <input type=\"text\" id=\"Goto\" name=\"Goto\" style=\"width:20px; height:12px\" value=\"" + PageIndex + "\"></input></li>");
                   sbstr.Append("</ul>");
             }
             return sbstr.ToString();
}
        //店铺购物团购
        public static string ShopGroupBuy(string Node, string OrderFiled, int PageIndex, string ClassID, string ShopID)
        {
             // Renders group-buy products by joining Product and IntePurchase on Pro_ID. Settings
             // come from the same shop.xml Info node, and PageSize is read directly from the
             // PageSize element, not computed from rows and columns.
             PelneLor.BLL.Websitepz bllss = new PelneLor.BLL.Websitepz();
             List<PelneLor.Model.WebsitePz> modellistpic = bllss.GetId(1);
             int RecordCount = 0, PageCount = 0;
             string Height = "", Width = "";
              int ProNameLen = 0, ContentLen = 0, PageSize = 0;
              XPathDocument xdoc = new XPathDocument(System.Web.HttpContext.Current.Server.MapPath("~/XML/shop.xml"));
              XPathNavigator xnav = xdoc.CreateNavigator();
              XPathNodeIterator x = xnav.Select("/shop/Info[@genre='" + Node + "']");
              string urls = "";
              while (x.MoveNext())
              {
                   XPathNodeIterator children = x.Current.SelectDescendants(XPathNodeType.Element, false);
                     while (children.MoveNext())
                    {
                         switch (children.Current.Name)
                        {
                             case "ImgHeight":
                                 Height = children.Current.Value;
                                         break;
                            case "ImgWidth":
                                    Width = children.Current.Value;
                                        break;
                           case "ProNameLen":
                                ProNameLen = Convert.ToInt32(children.Current.Value);
                                    break;
                            case "ContentLen":
                                 ContentLen = Convert.ToInt32(children.Current.Value);
                                     break;
                            case "PageSize":
                                    PageSize = Convert.ToInt32(children.Current.Value);
                                     break;
                             case "Url":
                                     urls = children.Current.Value;
                                     break;
                 }
             }
          }

            string If = new Substation().ParentPath;
            StringBuilder sbstr = new StringBuilder();
            PelneLor.BLL.Product bll = new PelneLor.BLL.Product();
            // Columns are listed explicitly because two tables are joined; these names are the
            // keys read from dt.Rows below.
            string the = " P.Pro_ID,P.Pro_Name,P.Pro_Description,P.Pro_MarketPrice,P.Pro_Stock,P.Pro_SmallImages,P.ProU_ID,I.Pur_ActStartTime,I.Pur_ActEndTime,I.Pur_Deposit,I.Pur_Count,I.Pur_ladderCount,I.Pur_ladderPrice,I.Pur_ActDescription ";
            string TableName = " [PelneLor_Product] P,[PelneLor_IntePurchase] I ";
            // The join condition is written into the WHERE text because TableName lists both
            // tables separated by a comma.
            string and = " P.Pro_ID=I.Pro_ID ";
            if (ClassID != string.Empty && ClassID != "0")
            {
                   and = and + " and Pro_CID=" + SqlId(ClassID);
            }
            if (ShopID != string.Empty && ShopID != null)
             {
                   // Unlike ShopProductCommunal, no Pro_PutoutTypeId or audit condition is added
                   // here.
                   and = and + " and Pro_PutoutID=" + SqlId(ShopID);
             }
             string uStr = OrderFiled;
             // Sorting is fixed to P.Pro_ID; OrderFiled is copied to uStr but never passed on.
             DataTable dt = bll.SalesPromotion(the, and, TableName, "P.Pro_ID", PageIndex, PageSize, out RecordCount, out PageCount);
             if (PageIndex > PageCount)
            {
                   PageIndex = PageCount;
            }
             if (PageIndex <= 0)
            {
                  PageIndex = 1;
            }
             for (int i = 0; i < dt.Rows.Count; i++)
            {
               string ActStartTime = "", ActEndTime = "";
               //根据阶梯数和阶梯价格确定区块
               if (dt.Rows[i]["Pur_ladderCount"].ToString() != string.Empty && dt.Rows[i]["Pur_ladderPrice"].ToString() != string.Empty)
               {
                    // Ladder counts and prices are comma-separated lists; for "10,20" and "99,89"
                    // the first entries "10" and "99" are taken, and "99" is shown as the group
                    // price.
                    string[] Count = dt.Rows[i]["Pur_ladderCount"].ToString().Split(',');
                    string[] Price = dt.Rows[i]["Pur_ladderPrice"].ToString().Split(',');
                    // These variables hold the first ladder count and the first ladder price; when
                    // either column is empty, both stay "".
                    ActStartTime = Count[0];
                    ActEndTime = Price[0];
               }
               sbstr.Append("<ul class=\"brand-rg3\">");
                   sbstr.Append("<ul class=\"brand-rg3-1\"><img src=\"" + PelneLor.Common.SystemicParameter.DummyList + dt.Rows[i]["Pro_SmallImages"] + "\" style=\"width:" + Width + "; height:" + Height + "\"></ul>");
               sbstr.Append("<ul class=\"brand-rg3-2\">");
                sbstr.Append("<Li id=\"brand-rg3-2-1\"><a href=../ProductContent.aspx?ID=" + dt.Rows[i]["Pro_ID"] + ">" + PelneLor.Common.WebPublic.SetLen(dt.Rows[i]["Pro_Name"].ToString(), ProNameLen) + "</a> <span style=\"color:#FF6600\">团购价￥" + ActEndTime + "</span></Li>");
                 // Pro_Stock is shown beside the unit name from Unit; Convert.ToInt32 throws if
                 // ProU_ID is DBNull.
                 sbstr.Append("<Li>计量单位: <span style=\"color:#FF6600\">" + dt.Rows[i]["Pro_Stock"] + "</span> " + Unit(Convert.ToInt32(dt.Rows[i]["ProU_ID"])) + "</Li>");
                sbstr.Append("<Li><a href=../ProductContent.aspx?ID=" + dt.Rows[i]["Pro_ID"] + ">" + PelneLor.Common.WebPublic.SetLen(dt.Rows[i]["Pro_Description"].ToString(), ContentLen) + "</a></Li>");
               sbstr.Append("</ul>");
               // The two button images use paths relative to the current page, not DummyList.
               sbstr.Append("<ul class=\"brand-rg3-3\">" +
                 "<a href=../ProductContent.aspx?ID=" + dt.Rows[i]["Pro_ID"] + "><img src=\"images/brand_img8.jpg\" border=\"0\"></a>" +
                 "&nbsp;&nbsp;&nbsp;<a href=\"#\"><img src=\"images/brand_img9.jpg\" border=\"0\"></a>" +
                 "</ul>");
               sbstr.Append("</ul>");
            }
             return sbstr.ToString();
}


        /// <summary>
        /// Looks up a unit by id and returns the first match's ProU_Name, or an empty string when
        /// no unit has that id.
        /// </summary>
        public static string Unit(int id)
        {
            string str = "";
            PelneLor.BLL.Pro_Unit bll = new PelneLor.BLL.Pro_Unit();
            List<PelneLor.Model.Pro_Unit> model = bll.GetId(id);
            if (model.Count > 0)
            {
                str = model[0].ProU_Name;
            }
            return str;
        }
        /// <summary>
        /// 店铺拍卖
        /// </summary>
        /// <param name="Node">节点参数</param>
        /// <param name="OrderFiled">查询排序的字段</param>
        /// <param name="PageIndex">获取的页数</param>
        /// <param name="ClassID">分类id</param>
        /// <returns></returns>
        public static string ShopAuction(string Node, string OrderFiled, int PageIndex, string ClassID)
        {
            // Renders auctions that have not yet ended, joined from Product and Auction. Unlike
            // the group-buy block, the shop id comes from the PelneLor_Shop cookie rather than
            // from a parameter.
            int RecordCount = 0;
            int PageCount = 0;
            string Height = "";
            string Width = "";
            string StyleNameUL = "";
            string StyleNameLi = "";
            //该属性用于显示商品名称多长时截断
            int ProNameLen = 0;
            //该属性用于显示商品简介多长时截断
            int ContentLen = 0;
            //每页显示的商品个数
            int PageSize = 0;
            //显示商品的行数
            int ShowRows = 0;
            //显示商品的列数
            int ShowColumns = 0;
            XPathDocument xdoc = new XPathDocument(System.Web.HttpContext.Current.Server.MapPath("~/XML/shop.xml"));
            XPathNavigator xnav = xdoc.CreateNavigator();
            XPathNodeIterator x = xnav.Select("/shop/Info[@genre='" + Node + "']");
            string urls = "";
            while (x.MoveNext())
            {
                XPathNodeIterator children = x.Current.SelectDescendants(XPathNodeType.Element, false);
                while (children.MoveNext())
                {
                    switch (children.Current.Name)
                    {
                        case "ImgHeight":
                            Height = children.Current.Value;
                            break;
                        case "ImgWidth":
                            Width = children.Current.Value;
                            break;
                        case "ProNameLen":
                            ProNameLen = Convert.ToInt32(children.Current.Value);
                            break;
                        case "ContentLen":
                            ContentLen = Convert.ToInt32(children.Current.Value);
                            break;
                        case "PageSize":
                            PageSize = Convert.ToInt32(children.Current.Value);
                            break;
                        case "StyleNameUL":
                            StyleNameUL = Convert.ToString(children.Current.Value);
                            break;
                        case "StyleNameLi":
                            StyleNameLi = Convert.ToString(children.Current.Value);
                            break;
                        case "ShowRows":
                            ShowRows = Convert.ToInt32(children.Current.Value);
                            break;
                        case "ShowColumns":
                            ShowColumns = Convert.ToInt32(children.Current.Value);
                            break;
                        case "Url":
                            urls = children.Current.Value;
                            break;
                    }
                }
            }
            // This replaces any PageSize element read above, so the page size is always ShowRows
            // times ShowColumns.
            PageSize = ShowRows * ShowColumns;
            StringBuilder sbstr = new StringBuilder();
            PelneLor.BLL.Product bll = new PelneLor.BLL.Product();
            string the = " P.Pro_ID,P.Pro_Name,P.Pro_Description,P.Pro_MarketPrice,P.Pro_Stock,P.Pro_SmallImages,P.ProU_ID,A.Auc_ActName,A.AUc_ActDescription,A.Auc_StartTime,A.Auc_EndTime,A.Auc_Price,A.Auc_PriceRange,A.Auc_Deposit ";
            string TableName = " [PelneLor_Product] P,[PelneLor_Auction] A ";
            // The current server time is inserted as text in the server's culture format; only
            // audited products whose auction end time is at or after that moment are listed.
            string and = " P.Pro_ID=A.Pro_ID and P.Pro_Audit=1 and A.Auc_EndTime>='" + System.DateTime.Now + "'";
            string ShopID = HttpUtility.UrlDecode(PelneLor.Web.ProfileCommon.Cookies.getCookie("PelneLor_Shop", "Value"));
            if (!string.IsNullOrEmpty(ShopID))
            {
                // When the cookie holds a shop id, only that publisher's products with
                // Pro_PutoutTypeId=1 are included; without it, auctions from all shops appear.
                and += " and P.Pro_PutoutTypeId=1 and P.Pro_PutoutID=" + SqlId(ShopID);
            }
            if (ClassID != string.Empty && ClassID != "0")
            {
                and = and + " and P.Pro_CID=" + SqlId(ClassID);
            }
            // The sort field gets the "P." prefix so it refers to the product table in the join;
            // for example "Pro_ID desc" becomes "P.Pro_ID desc".
            string uStr = "P." + OrderFiled;
            DataTable dt = bll.SalesPromotion(the, and, TableName, uStr, PageIndex, PageSize, out RecordCount, out PageCount);
            if (PageIndex > PageCount)
            {
                PageIndex = PageCount;
            }
            if (PageIndex <= 0)
            {
                PageIndex = 1;
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sbstr.Append("<ul>");
                // The image link uses "../" plus the configured Url, while the name link uses
                // DummyList plus Url; both reach the same page only if Url is relative to the site
                // root.
                sbstr.Append("<li><a href= ../" + urls + "?ID=" + dt.Rows[i]["Pro_ID"] + "><img border='0' src=\"" + PelneLor.Common.SystemicParameter.DummyList + dt.Rows[i]["Pro_SmallImages"] + "\" width=\"" + Width + "\" height=\"" + Height + "\"  onload=\"javascript:DrawImage(this," + Width + "," + Height + ");\" /></a></li>");
                // SetLen receives the raw cell object here, while the other calls pass a string.
                sbstr.Append("<li><a href=" + PelneLor.Common.SystemicParameter.DummyList + urls + "?ID=" + dt.Rows[i]["Pro_ID"] + ">" + PelneLor.Common.WebPublic.SetLen(dt.Rows[i]["Pro_Name"], ProNameLen) + "</a></li>");
                sbstr.Append("<li class=\"" + StyleNameLi + "\">拍卖价:￥<span style=\"color:#FF6600\">" + dt.Rows[i]["Auc_Price"] + "</span>元</li>");
                sbstr.Append("</ul>");
            }
            return sbstr.ToString();
        }

        /// <summary>
        /// 店铺列表
        /// </summary>
        /// <param name="OrderFiled"></param>
        /// <param name="PageIndex"></param>
        /// <param name="ClassID"></param>
        /// <returns></returns>
        public static string shopall(string OrderFiled, int PageIndex, string ClassID)
        {
            // Lists approved shops (State=1) with owner name, product count and category, using
            // the fixed Gls settings node and a pager above and below the list.
            int RecordCount = 0, PageCount = 0;
            string Height = "", Width = "";
            string urls = "";
            int ShopNameLen = 0, ContentLen = 0, PageSize = 0;
            XPathDocument xdoc = new XPathDocument(System.Web.HttpContext.Current.Server.MapPath("~/XML/shop.xml"));
            XPathNavigator xnav = xdoc.CreateNavigator();
            //根据Gls标签进行搜索
            XPathNodeIterator x = xnav.Select("/shop/Info[@genre='Gls']");
            while (x.MoveNext())
            {
                XPathNodeIterator children = x.Current.SelectDescendants(XPathNodeType.Element, false);
                while (children.MoveNext())
                {
                    switch (children.Current.Name)
                    {
                        case "ImgHeight":
                            Height = children.Current.Value;
                            break;
                        case "ImgWidth":
                            Width = children.Current.Value;
                            break;
                        case "ProNameLen":
                            // The ProNameLen element is reused as the maximum shop name length.
                            ShopNameLen = Convert.ToInt32(children.Current.Value);
                            break;
                        case "ContentLen":
                            ContentLen = Convert.ToInt32(children.Current.Value);
                            break;
                        case "PageSize":
                            PageSize = Convert.ToInt32(children.Current.Value);
                            break;
                        case "Url":
                            urls = children.Current.Value;
                            break;
                    }
                }
            }
            StringBuilder sbstr = new StringBuilder();
            PelneLor.BLL.PelneLor_Shop bll = new PelneLor.BLL.PelneLor_Shop();
            string the = "*";
            string TableName = " PelneLor_Shop ";
            string and = " 1=1 and State=1";
            // ProvinceStr("AreatID") supplies an extra condition; it is called twice, once to test
            // it and once to append it.
            if (!string.IsNullOrEmpty(PelneLor_Common.ProvinceStr("AreatID")))
            {
                and += " and " + PelneLor_Common.ProvinceStr("AreatID");
            }
            if (!string.IsNullOrEmpty(ClassID))
            {
                // ShopType is filtered by the ClassID text after WebPublic.InputTexts, not by
                // SqlId.
                and += " and ShopType=" + PelneLor.Common.WebPublic.InputTexts(ClassID);
            }
            string uStr = OrderFiled;
            // Shop paging uses the PageSize element as read; a missing element leaves it 0.
            DataTable dt = bll.SalesPromotion(the, and, TableName, uStr, PageIndex, PageSize, out RecordCount, out PageCount);
            if (PageIndex > PageCount)
            {
                PageIndex = PageCount;
            }
            if (PageIndex <= 0)
            {
                PageIndex = 1;
            }
            // SystemicParameters runs before DummyList is copied into siteURL, which prefixes
            // every shop link.
            SystemicParameter.SystemicParameters();
            string siteURL = PelneLor.Common.SystemicParameter.DummyList;
            PelneLor.BLL.Pro_Categories bllpro = new PelneLor.BLL.Pro_Categories();
            PelneLor.BLL.UserCommon userbll = new PelneLor.BLL.UserCommon();
            PelneLor.BLL.Product probll = new PelneLor.BLL.Product();
            StringBuilder sb = new StringBuilder();
            // The top pager also states the result count; a pager without the count is repeated
            // after the list.
            sb.Append("<ul class=\"brand-rg2\">");
            sb.Append("<li class=\"brand-rg2-1\">以下 <span style=\"color:#FF6600\">" + RecordCount + "</span> 条结果，显示方式是 图文版</li>" +
            "<li class=\"brand-rg2-2\">共有记录" + RecordCount + "条  当前是第" + PageIndex + "页  共有" + PageCount + "页  <a href=\"javascript:Up(" + PageIndex +
            ")\">上一页</a>  <a href=\"javascript:Down(" + PageIndex + ")\">下一页</a>  <a href=\"javascript:Go()\">跳至</a> <input type=\"text\" id=\"Goto\" name=\"Goto\" style=\"width:20px; height:12px\" value=\"" + PageIndex + "\"></input> </li>");
            sb.Append("</ul>");
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A shop whose Categories value matches no category is skipped entirely, although
                // it still counts in RecordCount.
                List<PelneLor.Model.Pro_Categories> product = bllpro.GetListByColumn("ProC_ID", dt.Rows[i]["Categories"]);
                if (product.Count > 0)
                {
               // int.Parse on the UID cell throws when it is not an integer; a null user leaves
               // the owner name empty.
               PelneLor.Model.UserCommon users = userbll.GetId(int.Parse(dt.Rows[i]["UID"].ToString()));
               string name = ""; string number = "";
                if (users != null)
               {
                name = users.UserName;
                }

                string where="   where  Pro_PutoutID="+dt.Rows[i]["UID"].ToString();
                // The product count is the size of the list for Pro_PutoutID equal to the owner
                // UID; zero products leave number empty rather than "0".
                List<PelneLor.Model.Product> listpro = probll.getcolumn("Pro_PutoutID", dt.Rows[i]["UID"].ToString());
                if (listpro.Count>0)
                {
                  number = listpro.Count.ToString();
                }

                // Shop links carry the SID as ID and the owner UID as ShopID; clicking the image
                // passes this URL to the page script shopNews.
                string url = siteURL + "Storeshop/shopindex.aspx?ID=" + dt.Rows[i]["SID"] + "&ShopID=" + dt.Rows[i]["UID"];
                sb.Append("<ul class=\"brand-rg3\">");
                // ShopSign is used as the image source without the DummyList prefix.
                sb.Append("<ul class=\"brand-rg3-1\"><img border='0' src=\"" + dt.Rows[i]["ShopSign"] + "\" style=\"cursor:hand;width:" + Width + "; height:" + Height + "\"  onclick=\"shopNews('" + url + "'); \"></ul>");
                sb.Append("<ul class=\"brand-rg3-2\">");
                sb.Append("<Li id=\"brand-rg3-2-1\"><a href='" + siteURL + "Storeshop/shopindex.aspx?ID=" + dt.Rows[i]["SID"] + "&ShopID=" + dt.Rows[i]["UID"] + "'>" + PelneLor.Common.WebPublic.SetLen(dt.Rows[i]["ShopName"].ToString(), ShopNameLen) + "</a>(" + product[0].ProC_CategroiesName + ")</Li>");
                sb.Append("<Li>店铺主人: <span style=\"color:#FF6600\">" + name + "</span>  商品数量：<span style=\"color:Red\">" + number + "</span></Li>");
                sb.Append("<Li>创店时间: <span style=\"color:#FF6600\">" + dt.Rows[i]["StartDate"] + "</span> </Li>");
                sb.Append("<Li>店铺介绍:<a href='" + siteURL + "Storeshop/shopindex.aspx?ID=" + dt.Rows[i]["SID"] + "&ShopID=" + dt.Rows[i]["UID"] + "'>" + PelneLor.Common.WebPublic.SetLen(dt.Rows[i]["Discription"].ToString(), ContentLen) + "</a></Li>");
                sb.Append("</ul>");
                sb.Append("</ul>");
                }
            }
            }
            else
            {
                // An empty page shows a not-found message instead of shop rows, but both pagers
                // still render.
                sb.Append("<ul class=\"brand-rg3-2\">");
                sb.Append("<Li id=\"brand-rg3-2-1\">");
                sb.Append("没有找到信息!</Li>");
                sb.Append("</ul>");
            }
            sb.Append("<ul class=\"brand-rg2\">");
            sb.Append("<li class=\"brand-rg2-2\">共有记录" + RecordCount + "条  当前是第" + PageIndex + "页  共有" + PageCount + "页  <a href=\"javascript:Up(" + PageIndex +
            ")\">上一页</a>  <a href=\"javascript:Down(" + PageIndex + ")\">下一页</a>  <a href=\"javascript:Go()\">跳至</a> <input type=\"text\" id=\"Goto\" name=\"Goto\" style=\"width:20px; height:12px\" value=\"" + PageIndex + "\"></input></li>");
            sb.Append("</ul>");
            return sb.ToString();
        }
        //专柜信息
        public string ProClass()
        {
            // Builds the shop-type link bar from PelneLor_ShopType; the ConList settings read from
            // ProCategories.xml are not used in the output.
            StringBuilder stb = new StringBuilder();
            XPathDocument xdoc = new XPathDocument(System.Web.HttpContext.Current.Server.MapPath("~/XML/ProCategories.xml"));
            XPathNavigator xnav = xdoc.CreateNavigator();
            XPathNodeIterator x = xnav.Select("/Categories/Info[@genre='ConList']");
            string urls = "";
            int ShowRows = 0;//显示商品的行数
            int ShowColumns = 0;//显示商品的列数
            while (x.MoveNext())
            {
                XPathNodeIterator children = x.Current.SelectDescendants(XPathNodeType.Element, false);
                while (children.MoveNext())
                {
                    switch (children.Current.Name)
                    {
                        case "ShowRows":
                            ShowRows = Convert.ToInt32(children.Current.Value);
                            break;
                        case "ShowColumns":
                            ShowColumns = Convert.ToInt32(children.Current.Value);
                            break;
                        case "Url":
                            urls = children.Current.Value;
                            break;
                    }
                }
            }
            PelneLor.BLL.PelneLor_ShopType Bll = new PelneLor.BLL.PelneLor_ShopType();
            // GetAllq supplies the top-level types, and each one becomes one list item.
            List<PelneLor.Model.PelneLor_ShopType> Listt = Bll.GetAllq();//获取一级分类
            stb.Append("<ul class=\"brand-xz2\">");
            if (Listt.Count > 0)
            {
                foreach (PelneLor.Model.PelneLor_ShopType model in Listt)
                {
                    PelneLor.Model.PelneLor_ShopType classesModel = model;
                    // Each type becomes a link that calls the page script ProCategroies with its
                    // STID and shows STName as the text.
                    stb.Append("<li><a href=\"javascript:ProCategroies(" + classesModel.STID + ")\">" + classesModel.STName + "</a></li>");
                }
            }
            else
            {
                List<PelneLor.Model.PelneLor_ShopType> Pparentclasses = Bll.GetAllq();
                if (Pparentclasses.Count > 0)
                {
                    List<PelneLor.Model.PelneLor_ShopType> Classeslist = Bll.GetAllq();
                    if (Classeslist.Count > 0)
                    {
                        foreach (PelneLor.Model.PelneLor_ShopType model in Classeslist)
                        {
                            PelneLor.Model.PelneLor_ShopType classesModel = model;
                            stb.Append("<li><a href=\"javascript:ProCategroies(" + classesModel.STID + ")\">" + classesModel.STName + "</a></li>");
                        }
                    }
                }
            }
            stb.Append("</ul>");
            return stb.ToString();
        }

        public static string ShopStyle()
        {
            // These defaults give Skins\ShopThemes\Shops\index_style.css when the shop has no
            // style row.
            string name = "Shops";
            string css = "index_style";
            // The PelneLor_Shop cookie value is matched against the SCID column of the shop style
            // table.
            string ShopID = HttpUtility.UrlDecode(PelneLor.Web.ProfileCommon.Cookies.getCookie("PelneLor_Shop", "Value"));
            PelneLor.BLL.PelneLor_ShopCss bll = new PelneLor.BLL.PelneLor_ShopCss();
            List<PelneLor.Model.PelneLor_ShopCss> model = bll.GetListByColumn("SCID",ShopID);
            if (model.Count > 0)
            {
                // Convert.ToInt32 turns a null TID into 0.
                int tid = Convert.ToInt32(model[0].TID);
                css = model[0].SCPath;
                PelneLor.BLL.PelneLor_ShopThemes bll1 = new PelneLor.BLL.PelneLor_ShopThemes();
                List<PelneLor.Model.PelneLor_ShopThemes> mode = bll1.GetListByColumn();
                if (mode.Count > 0)
                {
                    // All themes are scanned; if several share the TID, the last one's TDec wins,
                    // and no match keeps "Shops".
                    for (int i = 0; i < mode.Count; i++)
                    {
                        if (tid == mode[i].TID)
                        {
                            name = mode[i].TDec;
                        }
                    }
                }
            }
            // For a style row with TID 3 and SCPath "red", where theme 3 has TDec "Blue", the
            // result is Skins\ShopThemes\Blue\red.css, built with backslashes.
            return string.Format("Skins\\ShopThemes\\{0}\\{1}.css", name, css);
        }

        /// <summary>
        /// 店铺的图文版
        /// </summary>
        /// <param name="Node"></param>
        /// <param name="OrderFiled"></param>
        /// <param name="PageIndex"></param>
        /// <param name="ClassID"></param>
        /// <param name="ShopID"></param>
        /// <returns></returns>
        public static string Shoptjcx(string Node, string OrderFiled, int PageIndex, string ClassID, string ShopID,string shopname)
        {
            // Follows the same settings and query pattern as ShopProductCommunal, but without the
            // audit filter, with a configurable UL class, and with an optional product-name
            // search.
            int RecordCount = 0;
            int PageCount = 0;
            string Height = "";
            string Width = "";
            // Url starts as ../ProductContent.aspx and is replaced only if the node has a Url
            // element.
            string urls = "../ProductContent.aspx";
            string ShowMode = "";
            string Pagination = "";
            string Condition = "";
            string StyleNameUL = "";
            string StyleNameLi = "";
            //该属性用于显示商品名称多长时截断
            int ProNameLen = 0;
            //该属性用于显示商品简介多长时截断
            int ContentLen = 0;
            //显示商品的行数
            int ShowRows = 0;
            //显示商品的列数
            int ShowColumns = 0;
            //分页时每页显示的商品个数
            int PageSize = 0;
            XPathDocument xdoc = new XPathDocument(System.Web.HttpContext.Current.Server.MapPath("~/XML/shop.xml"));
            XPathNavigator xnav = xdoc.CreateNavigator();
            XPathNodeIterator x = xnav.Select("/shop/Info[@genre='" + Node + "']");
            while (x.MoveNext())
            {
                XPathNodeIterator children = x.Current.SelectDescendants(XPathNodeType.Element, false);
                while (children.MoveNext())
                {
                    switch (children.Current.Name)
                    {
                        case "ImgHeight":
                            Height = children.Current.Value;
                            break;
                        case "ImgWidth":
                            Width = children.Current.Value;
                            break;
                        case "ProNameLen":
                            ProNameLen = Convert.ToInt32(children.Current.Value);
                            break;
                        case "ContentLen":
                            ContentLen = Convert.ToInt32(children.Current.Value);
                            break;
                        case "ShowRows":
                            ShowRows = Convert.ToInt32(children.Current.Value);
                            break;
                        case "ShowColumns":
                            ShowColumns = Convert.ToInt32(children.Current.Value);
                            break;
                        case "ShowMode":
                            ShowMode = children.Current.Value;
                            break;
                        case "Pagination":
                            Pagination = children.Current.Value;
                            break;
                        case "Condition":
                            Condition = children.Current.Value;
                            break;
                        case "Url":
                            urls = children.Current.Value;
                            break;
                        case "StyleNameUL":
                            StyleNameUL = children.Current.Value;
                            break;
                        case "StyleNameLi":
                            StyleNameLi = children.Current.Value;
                            break;
                    }
                }
            }
            // Rows times columns again, so a node without ShowRows or ShowColumns asks the BLL for
            // pages of size 0.
            PageSize = Convert.ToInt32(ShowRows) * Convert.ToInt32(ShowColumns);
            StringBuilder sbstr = new StringBuilder();
            PelneLor.BLL.Product bll = new PelneLor.BLL.Product();
            string the = " *";
            string and = " 1=1 ";
            if (Condition != string.Empty && Condition != "")
            {
                and += " and " + Condition;
            }
            if (ClassID != string.Empty && ClassID != "0")
            {
                and += " and Pro_CID=" + SqlId(ClassID);
            }
            if (ShopID != string.Empty && ShopID != null)
            {
                and += " and Pro_PutoutID=" + SqlId(ShopID);
            }
            if (ShopID != string.Empty && ShopID != null)
            {
                // The name search is added only when ShopID is given; single quotes in shopname
                // are doubled, and a null name becomes "", which matches every product.
                and += " and Pro_Name like '%" + (shopname ?? "").Replace("'", "''") + "%' ";
            }
            string uStr = OrderFiled;
            // Results are sorted by OrderFiled exactly as passed in, without a table prefix.
            List<PelneLor.Model.Product> modellist = bll.GetListByColumn(the, uStr, and, PageIndex, PageSize, out RecordCount, out PageCount);
            if (PageIndex > PageCount)
            {
                PageIndex = PageCount;
            }
            if (PageIndex <= 0)
            {
                PageIndex = 1;
            }
            // With Pagination "true", a summary and a pager go above the list and a second pager
            // goes below it.
            if (Pagination == "true")
            {
                sbstr.Append("<ul class=\"brand-rg2\">");
                sbstr.Append("<li class=\"brand-rg2-1\">以下 <span style=\"color:#FF6600\">" + RecordCount + "</span> 条结果，显示方式是 图片版</li>");
                sbstr.Append("<li class=\"brand-rg2-2\">共有记录" + RecordCount + "条  当前是第" + PageIndex + "页  共有" + PageCount + "页  <a href=\"javascript:Up(" + PageIndex + ")\">上一页</a>  <a href=\"javascript:Down(" + PageIndex + ")\">下一页</a>  <a href=\"javascript:Go()\">跳至</a> <input type=\"text\" id=\"Goto\" name=\"Goto\" style=\"width:20px; height:12px\" value=\"" + PageIndex + "\"></input> </li>");
                sbstr.Append("</ul>");
            }
            for (int i = 0; i < modellist.Count; i++)
            {
                // Rows mode puts the price on the same line as the name; other modes put it after
                // a line break.
                if (ShowMode == "Rows")
                {
                    sbstr.Append("<ul class=\"" + StyleNameUL + "\">");
                    sbstr.Append("<li><a href=\"" + urls + "?ID=" + modellist[i].Pro_ID + "\"><img border='0' src=\"" + PelneLor.Common.SystemicParameter.DummyList + modellist[i].Pro_SmallImages + "\" width=\"" + Width + "\" height=\"" + Height + "\" /></a></li>");
                    sbstr.Append("<li class=\"" + StyleNameLi + "\"><a href=\"" + urls + "?ID=" + modellist[i].Pro_ID + "\">" + PelneLor.Common.WebPublic.SetLen(modellist[i].Pro_Name, ProNameLen) + "</a>商城价:<span style=\"color:#FF6600\">" + modellist[i].Pro_ShopPrice + "</span></li>");
                    sbstr.Append("</ul>");
                }
                else
                {
                    sbstr.Append("<ul class=\"" + StyleNameUL + "\">");
                    sbstr.Append("<li><a href=\"" + urls + "?ID=" + modellist[i].Pro_ID + "\"><img border='0' src=\"" + PelneLor.Common.SystemicParameter.DummyList + modellist[i].Pro_SmallImages + "\" width=\"" + Width + "\" height=\"" + Height + "\" /></a></li>");
                    sbstr.Append("<li><a href=\"" + urls + "?ID=" + modellist[i].Pro_ID + "\">" + PelneLor.Common.WebPublic.SetLen(modellist[i].Pro_Name, ProNameLen) + "</a><br> 商城价:<span style=\"color:#FF6600\">" + modellist[i].Pro_ShopPrice + "</span></li>");
                    sbstr.Append("</ul>");
                }
            }
            if (Pagination == "true")
            {
                sbstr.Append("<ul class=\"brand-rg2\">");
                sbstr.Append("<li class=\"brand-rg2-2\">共有记录" + RecordCount + "条  当前是第" + PageIndex + "页  共有" + PageCount + "页  <a href=\"javascript:Up(" + PageIndex + ")\">上一页</a>  <a href=\"javascript:Down(" + PageIndex + ")\">下一页</a>  <a href=\"javascript:Go()\">跳至</a> <input type=\"text\" id=\"Goto\" name=\"Goto\" style=\"width:20px; height:12px\" value=\"" + PageIndex + "\"></input></li>");
                sbstr.Append("</ul>");
            }
            return sbstr.ToString();
        }

        #region 加载模块
        /// <summary>
        /// 加载模块
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        #endregion
        public static string Shop_headAndbottom(int Id)
        {
            // Returns the stored template markup for one template id, or an empty string when no
            // enabled template matches.
            string strs = "";
            // Id is an int, so only digits reach the SQL text; only rows with STState=1 are read.
            string sqlStr = "select STContent from PelneLor_ShopTemplates where STID=" + Id + " and STState=1";
            // ExecuteReader returns an open reader, which this method closes after reading.
            SqlDataReader sdr = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, sqlStr);
            // If several rows match, the last STContent read wins; with no row, strs stays "".
            while (sdr.Read())
            {
                strs = sdr[0].ToString();
            }
            sdr.Close();
            return strs;
        }

        #region 搜索列表
        /// <summary>
        /// 商品搜索
        /// </summary>
        /// <param name="Node">节点参数</param>
        /// <param name="OrderFiled"></param>
        /// <param name="PageIndex"></param>
        /// <param name="ClassID"></param>
        /// <param name="?"></param>
        /// <returns></returns>
        #endregion
        public static string ShopProductCommunalss(string Node, string OrderFiled, int PageIndex, string ClassID, string ShopID,string ss)
        {
              // Mirrors Shoptjcx, with the search term ss instead of a shop name and fixed product
              // page links; settings still come from the Node element of shop.xml.
              int RecordCount = 0;
              int PageCount = 0;
             string Height = "";
             string Width = "";
             string urls = "";
             string ShowMode = "";
             string Pagination = "";
             string Condition = "";
             string StyleNameUL = "";
             string StyleNameLi = "";
             //该属性用于显示商品名称多长时截断
             int ProNameLen = 0;
             //该属性用于显示商品简介多长时截断
             int ContentLen = 0;
             //显示商品的行数
             int ShowRows = 0;
             //显示商品的列数
             int ShowColumns = 0;
             //分页时每页显示的商品个数
            int PageSize = 0;
            XPathDocument xdoc = new XPathDocument(System.Web.HttpContext.Current.Server.MapPath("~/XML/shop.xml"));
            XPathNavigator xnav = xdoc.CreateNavigator();
            XPathNodeIterator x = xnav.Select("/shop/Info[@genre='" + Node + "']");
             while (x.MoveNext())
            {
             XPathNodeIterator children = x.Current.SelectDescendants(XPathNodeType.Element, false);
             while (children.MoveNext())
             {
                switch (children.Current.Name)
                {
                case "ImgHeight":
                    Height = children.Current.Value;
                        break;
                   case "ImgWidth":
                        Width = children.Current.Value;
                      break;
                    case "ProNameLen":
                        ProNameLen = Convert.ToInt32(children.Current.Value);
                         break;
                     case "ContentLen":
                        ContentLen = Convert.ToInt32(children.Current.Value);
                         break;
                     case "ShowRows":
                        ShowRows = Convert.ToInt32(children.Current.Value);
                        break;
                   case "ShowColumns":
                        ShowColumns = Convert.ToInt32(children.Current.Value);
                        break;
                    case "ShowMode":
                        ShowMode = children.Current.Value;
                         break;
                    case "Pagination":
                        Pagination = children.Current.Value;
                        break;
                    case "Condition":
                       Condition = children.Current.Value;
                      break;
                  case "Url":
                       urls = children.Current.Value;
                        break;
                   case "StyleNameUL":
                       StyleNameUL = children.Current.Value;
                        break;
                    case "StyleNameLi":
                        StyleNameLi = children.Current.Value;
                       break;
                  }
               }
             }
            // Page size is rows times columns here too, so both elements are needed for a
            // non-empty page.
            PageSize = Convert.ToInt32(ShowRows) * Convert.ToInt32(ShowColumns);
            StringBuilder sbstr = new StringBuilder();
            PelneLor.BLL.Product bll = new PelneLor.BLL.Product();
            string the = " *";
            string and = " 1=1 ";
            if (Condition != string.Empty && Condition != "")
            {
                and += " and " + Condition;
            }
            if (ClassID != string.Empty && ClassID != "0")
            {
                and += " and Pro_CID=" + SqlId(ClassID);
            }
            if (ShopID != string.Empty && ShopID != null)
            {
                and += " and Pro_PutoutID=" + SqlId(ShopID);
            }
            // The term is added only when ss is non-empty; doubling single quotes keeps it inside
            // the LIKE literal, so "O'Neil" becomes '%O''Neil%'.
            if (ss != null && ss!="")
            {
                and += " and Pro_Name like '%" + ss.Replace("'", "''") + "%'";
            }
            string uStr = OrderFiled;
            // The BLL receives the combined filter and OrderFiled as is, and fills RecordCount and
            // PageCount for the pagers.
            List<PelneLor.Model.Product> modellist = bll.GetListByColumn(the, uStr, and, PageIndex, PageSize, out RecordCount, out PageCount);
            if (PageIndex > PageCount)
            {
                PageIndex = PageCount;
            }
            if (PageIndex <= 0)
            {
                PageIndex = 1;
            }
            // The top block shows the result count and the pager; it appears only when Pagination
            // is exactly "true".
            if (Pagination == "true")
            {
                sbstr.Append("<ul class=\"brand-rg2\">");
                sbstr.Append("<li class=\"brand-rg2-1\">以下 <span style=\"color:#FF6600\">" + RecordCount + "</span> 条结果，显示方式是 图片版</li>");
                sbstr.Append("<li class=\"brand-rg2-2\">共有记录" + RecordCount + "条  当前是第" + PageIndex + "页  共有" + PageCount + "页  <a href=\"javascript:Up(" + PageIndex + ")\">上一页</a>  <a href=\"javascript:Down(" + PageIndex + ")\">下一页</a>  <a href=\"javascript:Go()\">跳至</a> <input type=\"text\" id=\"Goto\" name=\"Goto\" style=\"width:20px; height:12px\" value=\"" + PageIndex + "\"></input> </li>");
                sbstr.Append("</ul>");
            }
            for (int i = 0; i < modellist.Count; i++)
            {
                if (ShowMode == "Rows")
                {
                    sbstr.Append("<ul class=\"" + StyleNameUL + "\">");
                    // Links point to ../ProductContent.aspx; the Url value read from the settings
                    // is not used here.
                    sbstr.Append("<li><a href= ../ProductContent.aspx?ID=" + modellist[i].Pro_ID + "><img border='0' src=\"" + PelneLor.Common.SystemicParameter.DummyList + modellist[i].Pro_SmallImages + "\" width=\"" + Width + "\" height=\"" + Height + "\" /></a></li>");
                    sbstr.Append("<li class=\"" + StyleNameLi + "\"><a href=../ProductContent.aspx?ID=" + modellist[i].Pro_ID + ">" + PelneLor.Common.WebPublic.SetLen(modellist[i].Pro_Name, ProNameLen) + "</a>商城价:<span style=\"color:#FF6600\">" + modellist[i].Pro_ShopPrice + "</span></li>");
                    sbstr.Append("</ul>");
                }
                else
                {
                    sbstr.Append("<ul class=\"" + StyleNameUL + "\">");
                    sbstr.Append("<li><a href=../ProductContent.aspx?ID=" + modellist[i].Pro_ID + "><img border='0' src=\"" + PelneLor.Common.SystemicParameter.DummyList + modellist[i].Pro_SmallImages + "\" width=\"" + Width + "\" height=\"" + Height + "\" /></a></li>");
                    sbstr.Append("<li><a href=../ProductContent.aspx?ID=" + modellist[i].Pro_ID + ">" + PelneLor.Common.WebPublic.SetLen(modellist[i].Pro_Name, ProNameLen) + "</a><br> 商城价:<span style=\"color:#FF6600\">" + modellist[i].Pro_ShopPrice + "</span></li>");
                    sbstr.Append("</ul>");
                }
            }
            if (Pagination == "true")
            {
                sbstr.Append("<ul class=\"brand-rg2\">");
                sbstr.Append("<li class=\"brand-rg2-2\">共有记录" + RecordCount + "条  当前是第" + PageIndex + "页  共有" + PageCount + "页  <a href=\"javascript:Up(" + PageIndex + ")\">上一页</a>  <a href=\"javascript:Down(" + PageIndex + ")\">下一页</a>  <a href=\"javascript:Go()\">跳至</a> <input type=\"text\" id=\"Goto\" name=\"Goto\" style=\"width:20px; height:12px\" value=\"" + PageIndex + "\"></input></li>");
                sbstr.Append("</ul>");
            }
             return sbstr.ToString();
        }

        /// <summary>
        /// 编号只保留数字
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlId(string value)
        {
            // long.TryParse with the default number style accepts an optional sign and surrounding
            // spaces: "42" gives "42", " -7 " gives "-7", and "12a" or null gives "0".
            long id;
            return long.TryParse(value, out id) ? id.ToString() : "0";
        }
    }
}
