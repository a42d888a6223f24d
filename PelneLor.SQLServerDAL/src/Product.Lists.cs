/*
 * Builds storefront HTML fragments and single values from the product, category, comment, brand,
 * tag and unit tables, and returns paged lists of product models. Most display methods follow one
 * path: they assemble a SQL string, run it through SqlHelper.ExecuteDataSet against
 * Configuration.ConnectionString, then loop over the first result table and append markup. When no
 * rows come back, they return a fixed Chinese message instead. Product names and titles pass
 * through subString to cap their shown length. Some methods read the product or class ID from the
 * current HTTP request's query string, so they depend on a live request. The paging methods at the
 * end hand a field list, table text and sort clause to DbHelper.ExecutePage and convert its result
 * into models.
 */
using System;
using System.Data.SqlClient;

using System.Text;
using System.Collections.Generic;
using System.Web;
using PelneLor.DBUtility;
using System.Data;
using PelneLor.DALProfile;
using PelneLor.IDAL;

namespace PelneLor.SQLServerDAL
{
    /// <summary>
    ///商品
    /// </summary>
    public partial class Product :DbBase, PelneLor.IDAL.IProduct
    {
        /// <summary>
        /// Returns list items for the top showNum visible products in the category given by the
        /// classID query value or any category below it. titleNum caps each name, and titleLogo is
        /// inserted before each link as raw HTML.
        /// </summary>
        public string PelneLor_firstClassHotPro(int showNum, int titleNum, string titleLogo, string order)
        {
            //获取所选一级分类对应的sort值
            string classID = HttpContext.Current.Request.QueryString["classID"];
            //构造SQL查询语句，其中state的第3位代表首页焦点，第11位代表审核状态           
            //构造SQL查询语句，查询出商品ID和商品名称         
            string sqlText = "select top " + showNum + " Pro_ID,Pro_Name,Pro_SmallImages,Pro_ShopPrice from PelneLor_Product"
                           + " where Pro_CID in (select ProC_ID from PelneLor_ProCategories where "
                           + "','+Proc_ParentPath+',' like '%,' + @classID + ',%') and ((Pro_IsAuto=1 and getdate() between Pro_AutoUp and Pro_AutoDown)"
                           + " or (Pro_IsAuto=0 and Pro_Audit=1)) and Substring(Pro_State,3,1)='1' and Substring(Pro_State,11,1)='1'"
                           + " order by";
            // No sort direction is appended, so every choice sorts ascending. An unknown or null
            // order falls back to click count.
            switch (order)
            {
                case "hit": sqlText += " Pro_onClicks"; break;  //按人气排序
                case "saleNum":   sqlText+=" Pro_SaleNum" ; break;  //按销量
                case "upTime": sqlText += " Pro_AutoUp"; break;  //按上架时间排序
                case "price": sqlText += " Pro_Shopprice"; break;  //按商城价
                case "name": sqlText += " Pro_Name"; break;  //按名称
                default: sqlText += " Pro_onClicks"; break;  //默认按人气
            }
            StringBuilder strHtml = new StringBuilder();  //记录生成的html代码            
            // A missing classID becomes an empty string, which turns the pattern into "%,,%". That
            // pattern only matches paths containing an empty segment.
            SqlParameter[] parms = { new SqlParameter("@classID", (object)classID ?? "") };
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sqlText, parms);
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Pro_SmallImages and Pro_ShopPrice are selected, but only the ID and the
                    // truncated name reach the markup.
                    strHtml.Append("<li class=\"index-pop-2\">" + titleLogo + "<a href=\"ProductContent.aspx?ID="
                                 + dt.Rows[i]["Pro_ID"] + "\">" + subString(Convert.ToString(dt.Rows[i]["Pro_Name"]), titleNum) + "</a></li>");
                }
            }
            else
            {
                // The empty case still yields one li element carrying titleLogo and a fixed
                // message, so callers always receive list markup.
                strHtml.Append("<li class=\"index-pop-2\">"+titleLogo+"暂无热门排行</li>");
            }
            return strHtml.ToString();
        }

      


        /// <summary>
        /// 首页商品推荐
        /// </summary>
        /// <param name="showNum">要显示的记录数</param>
        /// <param name="titleNum">商品名称显示字符数</param>
        /// <param name="titleLogo">标题前的图片部分的HTML代码</param>
        /// <returns>字符换</returns>
        public string PelneLor_topCommandPro(int showNum, int titleNum, string titleLogo ,string order)
        {
            
            //构造SQL查询语句，其中state的第3位代表首页焦点，第11位代表审核状态           
            //构造SQL查询语句，查询出商品ID和商品名称         
            string sqlText = "select top " + showNum + " Pro_ID,Pro_Name,Pro_ShopPrice,Pro_ShopPrice from PelneLor_Product"
                           + " where ((Pro_IsAuto=1 and getdate() between Pro_AutoUp and Pro_AutoDown)"
                           + " or (Pro_IsAuto=0 and Pro_Audit=1)) and Substring(Pro_State,3,1)='1' and Substring(Pro_State,11,1)='1'"
                           + " order by";
            // Click count, sales and auto-up time sort descending here, while price and name sort
            // ascending. Anything else falls back to clicks descending.
            switch (order)
            {
                case "hit": sqlText += " Pro_onClicks desc"; break;  //按人气排序
                case "saleNum": sqlText += " Pro_SaleNum desc"; break;  //按销量
                case "upTime": sqlText += " Pro_AutoUp desc"; break;  //按上架时间排序
                case "price": sqlText += " Pro_Shopprice"; break;  //按商城价
                case "name": sqlText += " Pro_Name"; break;  //按名称
                default: sqlText += " Pro_onClicks desc"; break;  //默认按人气
            }
            // Nothing from the request is read here. showNum is an int concatenated into the TOP
            // clause, so zero returns no rows and produces the empty message below.
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sqlText);
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                StringBuilder strHtml = new StringBuilder();  //记录生成的html代码
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Rows alternate wrappers by index: rows 0, 2 and 4 get pro-top1, rows 1, 3
                    // and 5 get pro-top2, and each product sits in its own ul.
                    if (i % 2 == 0)
                    {
                        strHtml.Append("<ul class=\"pro-top1\">\n");
                    }
                    else
                    {
                        strHtml.Append("<ul class=\"pro-top2\">\n");
                    }
                    // The full, untruncated name goes into the title attribute for hover text,
                    // while the link text is cut to titleNum characters plus "...".
                    strHtml.Append("<li>" + titleLogo + "<a class=\"topCommandPro_a\" href=\"ProductContent.aspx?ID=" 
                                + dt.Rows[i]["Pro_ID"] + "\" title=\"" + dt.Rows[i]["Pro_Name"] + "\">"
                                + subString(Convert.ToString(dt.Rows[i]["Pro_Name"]), titleNum) + "</a><span class=\"topCommandPro\">￥"
                                + dt.Rows[i]["Pro_ShopPrice"] + "</span></li>\n");
                    strHtml.Append("</ul>\n");
                }
                return strHtml.ToString();
            }
            else
            {
                return "<ul class=\"pro-top1\"><li>暂无推荐商品</li></ul>";
            }
        }

        /// <summary>
        /// 特价商品
        /// </summary>
        /// <param name="showNum">要显示的记录数</param>
        /// <param name="titleNum">商品名称显示字数</param>
        /// <returns>字符串</returns>
        public string PelneLor_speciaPro(int showNum ,int titleNum, string titleLogo ,string order)
        {
            string sqlText="";
            //构造SQL查询语句，其中state的第5位代表特价商品，第11位代表审核状态           
            //构造SQL查询语句，查询出商品ID和商品名称
            if (showNum != 0)
            {
                // A showNum of zero drops the TOP clause and returns every special product. Unlike
                // the listings above, no audit or auto-listing window filters these rows.
                sqlText = "select top " + showNum + " Pro_ID,Pro_Name,Pro_ShopPrice,Pro_SmallImages from PelneLor_Product"
                           + " where Substring(Pro_State,5,1)='1' order by";
            }
            else
            {
                sqlText = "select Pro_ID,Pro_Name,Pro_ShopPrice,Pro_SmallImages from PelneLor_Product"
                           + " where Substring(Pro_State,5,1)='1' order by";
            }
           
            // Same ascending-only ordering as the first-class list, again defaulting to click
            // count.
            switch (order)
            {
                case "hit": sqlText += " Pro_onClicks"; break;  //按人气排序
                case "saleNum": sqlText += " Pro_SaleNum"; break;  //按销量
                case "upTime": sqlText += " Pro_AutoUp"; break;  //按上架时间排序
                case "price": sqlText += " Pro_Shopprice"; break;  //按商城价
                case "name": sqlText += " Pro_Name"; break;  //按名称
                default: sqlText += " Pro_onClicks"; break;  //默认按人气
            }
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sqlText);
            if (ds.Tables[0].Rows.Count > 0)
            {
                StringBuilder strHtml = new StringBuilder();  //记录生成的html代码
                DataTable dt = ds.Tables[0];
                //根据记录取出
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    strHtml.Append("<ul class=\"gift-cen1\">\n");
                    // Each product yields its own gift-cen1 ul holding an image item and a
                    // name-and-price item, both linking to the detail page.
                    strHtml.Append("<li id=\"img\"><a href=\"ProductContent.aspx?ID="
                                 + dt.Rows[i]["Pro_ID"] + "\"><img src=\"" + dt.Rows[i]["Pro_SmallImages"] + "\" class=\"speciaProImg\" ></a></li>\n");
                    strHtml.Append("<li>" + titleLogo + "<a href=\"ProductContent.aspx?ID=" + dt.Rows[i]["Pro_ID"] + "\" title=\"" + dt.Rows[i]["Pro_Name"] + "\">"
                                 + subString(Convert.ToString(dt.Rows[i]["Pro_Name"]), titleNum) + "</a><br />商城价：<span class=\"speciaProPrice\" >￥"
                                 + dt.Rows[i]["Pro_ShopPrice"] + "</span></li>\n");
                    strHtml.Append("</ul>");
                    // An empty gift-cen2 ul follows each product except every seventh. With 9
                    // products, spacers follow products 1 to 6, 8 and 9, but not 7.
                    if ((i + 1) % 7 != 0)
                    {
                        strHtml.Append("<ul class=\"gift-cen2\"></ul>\n");
                    }
                }
                return strHtml.ToString();
            }
            else
            {
                return "暂无特价商品";
            }

        }

        /// <summary>
        /// 热门点评商品
        /// </summary>
        /// <param name="showNum">要显示的记录数</param>
        /// <returns>html代码</returns>
        public string PelneLor_hotCommentPro(int showNum, int titleNum)
        {            
            // The subquery ranks product IDs by how many comment rows reference them and keeps the
            // top showNum, without looking at comment audit state. The outer select has no ORDER
            // BY, so products need not come back in ranking order. IDs with no matching product
            // row simply drop out.
            string sqlText = "select Pro_ID,Pro_Name,Pro_ShopPrice,Pro_SmallImages from PelneLor_Product"
                           + " where Pro_ID in (select top  " + showNum + " cmt_commentedID from pelnelor_comment group by cmt_commentedID order by "
                           + " count(cmt_id) desc)";
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sqlText);
            if (ds.Tables[0].Rows.Count > 0)
            {
                StringBuilder strHtml = new StringBuilder();  //记录生成的html代码
                DataTable dt = ds.Tables[0];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    strHtml.Append("<ul class=\"rem-le5-1\">\n");
                    // Each product becomes a ul with an image linked to its detail page and a
                    // truncated name link. The full name also fills the alt and title attributes.
                    strHtml.Append("<li  class=\"rem-le5-1-1\"><a href=\"ProductContent.aspx?ID=" + dt.Rows[i]["Pro_ID"] + "\""
                                  + "><img src=\"" + dt.Rows[i]["Pro_SmallImages"] + "\" alt=\"" + dt.Rows[i]["Pro_Name"] + "\" class=\"hotCommentImg\" /></a></li>\n");
                    strHtml.Append("<li><a href=\"ProductContent.aspx?ID=" + dt.Rows[i]["Pro_ID"] + "\""
                                   + "  title=\"" + dt.Rows[i]["Pro_Name"] + " \">" + subString(Convert.ToString(dt.Rows[i]["Pro_Name"]), titleNum)
                                   + "</a></li>");
                    strHtml.Append("</ul>");
                }
                return strHtml.ToString();
            }
            else
            {
                return "暂无热评商品";
            }
        }

        /// <summary>
        /// 去超过规定长度的字符后加省略号，未超过的返回之
        /// </summary>
        /// <param name="str">要检查的字符串</param>
        /// <param name="num">标题长度值</param>
        /// <returns>处理后的字符串</returns>
        public string subString(string str, int num)
        {
            // With "ABCDEFG" and num 4 the result is "ABCD...", while a string of length num or
            // less comes back unchanged. A null str or a negative num throws. Callers pass
            // Convert.ToString results, which turn DBNull into an empty string.
            return (str.Length > num) ? (str.Substring(0, num) + "...") : str;
        }


        /// <summary>
        /// 显示某种分类的商品信息
        /// </summary>
        /// <param name="proType">商品类型</param>
        /// <param name="showNum">要显示的记录数</param>
        /// <param name="colNum">每行的列数</param>
        /// <param name="titleNum">标题显示字符数</param>
        /// <param name="showImg">是否显示商品图片</param>
        /// <param name="showMarketPrice">是否显示市场价</param>
        /// <param name="titleLogo">商品名称前的图标部分的HTML代码</param>
        /// <param name="imgTarget">图片链接Target属性值</param>
        /// <param name="titleTarget">标题链接Target属性值</param>
        /// <returns>html-字符串</returns>
        public string PelneLor_proInfo(int proType, int showNum, int colNum, int titleNum, int showImg, int showMarketPrice, string titleLogo, string imgTarget, string titleTarget)
        {
            string sqlText = "";
            // A showNum of 0 means no TOP clause, so every currently visible product of the chosen
            // type is returned.
            if (showNum == 0)
            {
                sqlText = "select Pro_ID,Brand_ID,Pro_Name,Pro_SmallImages,Pro_MarketPrice,Pro_ShopPrice,Pro_Stock from PelneLor_Product"
                  + " where ((Pro_IsAuto=1 and getdate() between Pro_AutoUp and Pro_AutoDown) or (Pro_IsAuto=0 and Pro_Audit=1)) ";

            }
            else
            {
                sqlText = "select top " + showNum + " Pro_ID,Brand_ID,Pro_Name,Pro_SmallImages,Pro_MarketPrice,Pro_ShopPrice,Pro_Stock from PelneLor_Product"
                          + " where ((Pro_IsAuto=1 and getdate() between Pro_AutoUp and Pro_AutoDown) or (Pro_IsAuto=0 and Pro_Audit=1)) ";

            }
            // proType picks which Pro_State character must be '1': type 1 checks position 1, type
            // 2 position 3, type 3 position 5, and any other value position 9 (SQL Substring is
            // 1-based). No ORDER BY follows, so row order is whatever SQL Server returns.
            if (proType == 1)
            {
                sqlText += "  and Substring(Pro_State,1,1)='1'";
            }
            else if (proType == 2)
            {
                sqlText += "  and Substring(Pro_State,3,1)='1'";
            }
            else if (proType == 3)
            {
                sqlText += "  and Substring(Pro_State,5,1)='1'";
            }
            else
            {
                sqlText += "  and Substring(Pro_State,9,1)='1'";
            }
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sqlText);
            if (ds.Tables[0].Rows.Count > 0)
            {
                StringBuilder strHtml = new StringBuilder();  //记录生成的html代码
                // The outer table opens its first row here, and each product becomes one cell
                // holding a nested itemTable.
                strHtml.Append("<table class=\"proInfoTable\">\n<tr>\n");
                DataTable dt = ds.Tables[0];
                //连接数据库，读取商品信息
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    strHtml.Append("<td>\n");
                    strHtml.Append("<table class=\"itemTable\">\n");

                    // Only the value 1 enables the image row; any other number hides it. imgTarget
                    // and titleTarget are inserted verbatim as target attribute values.
                    if (showImg == 1)
                    {
                        strHtml.Append("<tr>\n");
                        strHtml.Append("<td class=\"itemImgTD\">\n");
                        strHtml.Append("<a href=\"ProductContent.aspx?ID=" + dt.Rows[i]["Pro_ID"] 
                                     + "\" target=\"" + imgTarget + "\">\n");
                        strHtml.Append("<img src=\"" + dt.Rows[i]["Pro_SmallImages"] + "\" alt=\"" + dt.Rows[i]["Pro_Name"] + "\"></img>\n");
                        strHtml.Append("</a>\n");
                        strHtml.Append("</td>\n");
                        strHtml.Append("</tr>\n");
                    }

                    strHtml.Append("<tr>\n");
                    strHtml.Append("<td class=\"itemNameTD\">\n");
                    strHtml.Append("<a href=\"ProductContent.aspx?ID=" + dt.Rows[i]["Pro_ID"] + "\" target=\"" + titleTarget + "\" title=\""
                                    + dt.Rows[i]["Pro_Name"] + "\">\n");
                    // titleLogo precedes the truncated name inside the itemProNameSpan span, and
                    // the full name sits in the link's title attribute.
                    strHtml.Append("<span class=\"itemProNameSpan\" >" + titleLogo
                                     + subString(Convert.ToString(dt.Rows[i]["Pro_Name"]), titleNum) + "<span>");
                    strHtml.Append("</a>\n");
                    strHtml.Append("</td>\n");
                    strHtml.Append("</tr>\n");

                    if (showMarketPrice == 1)
                    {
                        strHtml.Append("<tr>\n");
                        strHtml.Append("<td class=\"itemMarketPriceTD\">\n");
                        strHtml.Append("市场价：<span class=\"itemMarketPriceSpan\">￥" + dt.Rows[i]["Pro_MarketPrice"] + "</span>\n");
                        strHtml.Append("</td>\n");
                        strHtml.Append("</tr>\n");
                    }


                    // The shop-price row is gated on showMarketPrice as well, so when that flag is
                    // not 1, neither price row is rendered.
                    if (showMarketPrice == 1)
                    {
                        strHtml.Append("<tr>\n");
                        strHtml.Append("<td class=\"itemShopPriceTD\">\n");
                        strHtml.Append("商城价：<span class=\"itemShopPriceSpan\">￥" + dt.Rows[i]["Pro_ShopPrice"] + "</span>\n");
                        strHtml.Append("</td>\n");
                        strHtml.Append("</tr>\n");
                    }
               

                    strHtml.Append("</table>\n");
                    // A row is closed after every colNum cells. With colNum 3 and 7 products, rows
                    // break after products 3 and 6, leaving one cell in the last row. When the
                    // count is an exact multiple of colNum, an empty tr remains before the closing
                    // tag. A colNum of 0 throws DivideByZeroException.
                    if ((i + 1) % colNum == 0)
                    {
                        strHtml.Append("</tr><tr>");
                    }
                }
                strHtml.Append("</tr></table>");
                return strHtml.ToString();
            }
            else
            {
                return "<span class=\"noneProInfo\">暂无商品</span>";
            }


        }

        /// <summary>
        /// 商品评论数
        /// </summary>
        /// <returns>字符串，选定商品被评论的数量</returns>
        public string PelneLor_commentCount()
        {
            try
            {
                // Convert.ToInt32 turns a missing ID into 0 and throws FormatException on
                // non-numeric text; the catch turns that into "0".
                int ProID = Convert.ToInt32(HttpContext.Current.Request.QueryString["ID"]);
                // Only comments whose Cmt_AuditingState is 1 are counted. The ID is already an int
                // here, so only its digits enter the SQL text.
                string selCount = "select count(Cmt_ID) from PelneLor_Comment where Cmt_CommentedID=" + ProID + " and Cmt_AuditingState=1";
                return Convert.ToString(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, selCount));
            }
            catch
            {
                // Any failure, including a missing HttpContext or a database error, yields "0",
                // the same result as a product with no comments.
                return "0";
            }

        }

        /// <summary>
        /// 显示商品的一些属性
        /// </summary>
        /// <param name="infoType">要显示的字段的类型，1代表商品名称，2表示页面的MetaTitle属性，3表示MetaKeywords属性，4表示MetaDescription属性，5表示商品分类名称，6表示分类ID，7表示所属品牌ID，8表示所属品牌名称，9表示商品ID，10表示商品图片，11表示商品名称，12表示市场价，13表示商城价，14表示商品单位名称</param>
        /// <returns>字符串</returns>
        public string PelneLor_proRelationInfo(int infoType)
        {
            try
            {
                // Many columns are fetched, although each infoType reads only one or two of them.
                string fieldName = "Pro_ID,Pro_PValues,Pro_CID,Brand_ID,Pro_Name,Pro_MOdel,Pro_NO,Pro_KeyWord,Pro_Description,Pro_ShopPrice,Pro_MarketPrice,Pro_RatingDiscount,Pro_VirtualCurrencies,Pro_Integral,Pro_SmallImages,Pro_Content,Pro_MetaKeywords,Pro_MetaDescription,Pro_MetaTitle,Pro_Weight,Pro_WeightUnit,Pro_Stock,Pro_AuditCount,Pro_Audit,Pro_State,Pro_Designation,Pro_RelatingProID,Pro_RelatingArtID,Pro_CreateTime,Pro_onClicks,Pro_SaleNum,Pro_AutoUp,Pro_AutoDown,Pro_IsAuto,ProU_ID,Pro_SaleType,Pro_IntegralPrice";
                // A missing ID converts to 0, which finds no row unless a product with ID 0
                // exists. Non-numeric text throws and is returned as error text by the catch
                // below.
                int proID = Convert.ToInt32(HttpContext.Current.Request.QueryString["ID"]);
                string selInfo = "select " + fieldName + " from PelneLor_Product where Pro_ID=" + proID;
                DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, selInfo);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    DataRow dr = dt.Rows[0];
                    string s = "";
                    // infoType 1 and 11 both return the name. Types 5, 8 and 14 use the row's
                    // category, brand or unit ID for a second scalar query, and a DBNull in that
                    // ID column throws InvalidCastException, which ends up in the catch. Type 9
                    // and any unlisted value return the requested ID itself.
                    switch (infoType)
                    {
                        case 1:
                            s = Convert.ToString(dr["Pro_Name"]);
                            break;
                        case 2:
                            s = Convert.ToString(dr["Pro_MetaTitle"]);
                            break;
                        case 3:
                            s = Convert.ToString(dr["Pro_MetaKeywords"]);
                            break;
                        case 4:
                            s = Convert.ToString(dr["Pro_MetaDescription"]);
                            break;
                        case 5:
                            string proCateName = "select ProC_Name from PelneLor_ProCategories where Proc_ID=" + Convert.ToInt32(dr["Pro_CID"]);
                            s = Convert.ToString(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, proCateName));
                            break;
                        case 6:
                            s = Convert.ToString(dr["Pro_CID"]);
                            break;
                        case 7:
                            s = Convert.ToString(dr["Brand_ID"]);
                            break;
                        case 8:
                            string brandName = "select Brand_Name from PelneLor_ProBrand where Brand_ID=" + Convert.ToInt32(dr["Brand_ID"]);
                            s = Convert.ToString(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, brandName));
                            break;
                        case 9:
                            s = Convert.ToString(proID);
                            break;
                        case 10:
                            s = Convert.ToString(dr["Pro_SmallImages"]);
                            break;
                        case 11:
                            s = Convert.ToString(dr["Pro_Name"]);
                            break;
                        case 12:
                            s = Convert.ToString(dr["Pro_MarketPrice"]);
                            break;
                        case 13:
                            s = Convert.ToString(dr["Pro_ShopPrice"]);
                            break;
                        case 14:
                            string unitName = "select Unit_Name from PelneLor_Unit where Unit_ID=" + Convert.ToInt32(dr["ProU_ID"]);
                            s = Convert.ToString(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, unitName));
                            break;
                        default:
                            s = Convert.ToString(proID);
                            break;
                    }
                    return s;
                }
                else
                {
                    // No matching product yields "0". For text fields, this cannot be told apart
                    // from a stored value of "0".
                    return "0";
                }
            }
            catch (Exception Exp)
            {
                // Errors come back as a string holding the full exception text, so callers receive
                // it in place of the field value rather than as an exception.
                return "查询商品相关信息时出错，详细信息：" + Exp.ToString();
            }
           
        }

        /// <summary>
        /// 显示商品的一些属性
        /// </summary>
        /// <param name="infoType">要显示的字段的类型，1代表商品名称，2表示页面的MetaTitle属性，3表示MetaKeywords属性，4表示MetaDescription属性，5表示商品分类名称，6表示分类ID，7表示所属品牌ID，8表示所属品牌名称，9表示商品ID</param>
        /// <returns>字符串</returns>
        public string PelneLor_proRelationInfo(int infoType,int Pro_ID)
        {
            try
            {
                // Works like the query-string version but takes the ID as an argument, so it runs
                // outside a request too.
                string fieldName = "Pro_ID,Pro_CID,Brand_ID,Pro_Name,Pro_MOdel,Pro_NO,Pro_KeyWord,Pro_Description,Pro_ShopPrice,Pro_MarketPrice,Pro_RatingDiscount,Pro_VirtualCurrencies,Pro_Integral,Pro_SmallImages,Pro_Content,Pro_MetaKeywords,Pro_MetaDescription,Pro_MetaTitle,Pro_Weight,Pro_WeightUnit,Pro_Stock,Pro_AuditCount,Pro_Audit,Pro_State,Pro_Designation,Pro_RelatingProID,Pro_RelatingArtID,Pro_CreateTime,Pro_onClicks,Pro_SaleNum,Pro_AutoUp,Pro_AutoDown,Pro_IsAuto,ProU_ID,Pro_SaleType,Pro_IntegralPrice";
                string selInfo = "select " + fieldName + " from PelneLor_Product where Pro_ID=" + Pro_ID;
                DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, selInfo);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    DataRow dr = dt.Rows[0];
                    string s = "";
                    // Only infoType 1 to 9 are handled here. Types 10 to 14 fall to the default
                    // and return the ID rather than an image, price or unit.
                    switch (infoType)
                    {
                        case 1:
                            s = Convert.ToString(dr["Pro_Name"]);
                            break;
                        case 2:
                            s = Convert.ToString(dr["Pro_MetaTitle"]);
                            break;
                        case 3:
                            s = Convert.ToString(dr["Pro_MetaKeywords"]);
                            break;
                        case 4:
                            s = Convert.ToString(dr["Pro_MetaDescription"]);
                            break;
                        case 5:
                            string proCateName = "select ProC_Name from PelneLor_ProCategories where Proc_ID=" + Convert.ToInt32(dr["Pro_CID"]);
                            s = Convert.ToString(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, proCateName));
                            break;
                        case 6:
                            s = Convert.ToString(dr["Pro_CID"]);
                            break;
                        case 7:
                            s = Convert.ToString(dr["Brand_ID"]);
                            break;
                        case 8:
                            string brandName = "select Brand_Name from PelneLor_ProBrand where Brand_ID=" + Convert.ToInt32(dr["Brand_ID"]);
                            s = Convert.ToString(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, brandName));
                            break;
                        case 9:
                            s = Convert.ToString(Pro_ID);
                            break;
                        default:
                            s = Convert.ToString(Pro_ID);
                            break;
                    }
                    return s;
                }
                else
                {
                    // As in the other overload, a missing product yields "0" and any exception is
                    // returned as message text.
                    return "0";
                }
            }
            catch (Exception Exp)
            {
                return "查询商品相关信息时出错，详细信息：" + Exp.ToString();
            }

        }

        /// <summary>
        /// 热门品牌
        /// </summary>
        /// <param name="showNum">要显示的连接数</param>
        /// <param name="titleNum">标题字符数</param>
        /// <returns>字符串</returns>
        public string PelneLor_hotBrand(int showNum, int titleNum)
        {
            // The subquery ranks brand IDs by how many products reference them and keeps the top
            // showNum. The outer select has no ORDER BY, so the listed brands need not follow that
            // ranking.
            string sqlText = "select Brand_ID,Brand_Name from PelneLor_ProBrand where Brand_ID in (select top "+showNum+" Brand_ID from PelneLor_Product group by Brand_ID order by "
                           + " count(Brand_ID) desc)";
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sqlText);
            if (ds.Tables[0].Rows.Count > 0)
            {
                StringBuilder strHtml = new StringBuilder();  //记录生成的html代码
                DataTable dt = ds.Tables[0];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Links go to BDetail.aspx with the brand ID. The full brand name fills the
                    // title attribute, and the link text is truncated to titleNum characters.
                    strHtml.Append("<li><a href=\"BDetail.aspx?brandID=" + dt.Rows[i]["Brand_ID"] + "\" title=\"" + dt.Rows[i]["Brand_Name"] + "\">" + subString(Convert.ToString(dt.Rows[i]["Brand_Name"]), titleNum) + "</a></li>");
                }
                return strHtml.ToString();
            }
            else
            {
                return "暂无热门品牌";
            }
        }

        /// <summary>
        /// 热门标签
        /// </summary>
        /// <param name="showNum">要显示的标签数</param>
        /// <param name="titleNum">标题字符数</param>
        /// <returns>字符串</returns>
        public string PelneLor_hotTag(int showNum, int titleNum)
        {
             // Tags are grouped by exact text, and countNum is the number of rows sharing that
             // text; it is shown in parentheses after each link.
             string sqlText = "select top "+showNum+" Tag_Content,count(Tag_Content) as countNum from PelneLor_Tag group by Tag_Content order by "
                            + " count(Tag_Content) desc";
            DataSet ds=SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sqlText);
            if (ds.Tables[0].Rows.Count > 0)
            {
                StringBuilder strHtml = new StringBuilder();  //记录生成的html代码
                DataTable dt = ds.Tables[0];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // The tag is URL-encoded for the query string and HTML-encoded for the title
                    // and link text. Truncation happens before encoding, so titleNum counts
                    // visible characters: "a&b" with titleNum 2 becomes "a&..." and then
                    // "a&amp;...".
                    strHtml.Append("&nbsp;<a href=\"tagPro.aspx?tag=" + HttpContext.Current.Server.UrlEncode(Convert.ToString(dt.Rows[i]["Tag_Content"])) + "\" title=\"" + HttpContext.Current.Server.HtmlEncode(Convert.ToString(dt.Rows[i]["Tag_Content"])) + "\">" 
                                   + HttpContext.Current.Server.HtmlEncode(subString(Convert.ToString(dt.Rows[i]["Tag_Content"]), titleNum)) + "(" + dt.Rows[i]["countNum"] + ")</a>&nbsp;");
                }
                return strHtml.ToString();
            }
            else
            {
                return "暂无热门标签";
            }
            
        }

        /// <summary>
        /// 人气加1
        /// </summary>
        /// <param name="Pro_ID">商品ID</param>
        public void addHit(int Pro_ID)
        {
            // Increments the click count that the "hit" sorts above rely on. A nonexistent ID
            // updates nothing.
            string sqlText = "update PelneLor_Product set Pro_onClicks=Pro_onClicks+1 where Pro_ID=" + Pro_ID;
            try
            {
                // Any database error is swallowed, so a failed count never interrupts the caller
                // and leaves no trace.
                SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sqlText);
            }
            catch
            {
                 
            }
        }

        /// <summary>
        /// 显示热门评论/点评排行
        /// </summary>
        /// <param name="commentType">记录点评类型，如果为1，则按照鼓励数排行，否则按照回复数排行</param>
        /// <param name="showNum">要显示的记录数</param>
        /// <param name="titleNum">标题要显示的字数</param>
        /// <returns>字符串</returns>
        public string PelneLor_commentOrder(int commentType, int showNum,int titleNum)
        {
             // By default, audited comments are ranked by Cmt_Response; commentType 1 replaces the
             // query to rank by Cmt_flower. Both rankings are descending, and showNum caps the
             // count.
             string sqlText = "select top "+showNum+" Cmt_ID,Cmt_CommentedID,Cmt_Title from PelneLor_comment where Cmt_AuditingState=1 order by Cmt_Response desc";
            if(commentType==1)
            {
                 sqlText = "select top " + showNum + " Cmt_ID,Cmt_CommentedID,Cmt_Title from PelneLor_comment where Cmt_AuditingState=1 order by Cmt_flower desc";
            }
              DataSet ds=SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sqlText);
            if (ds.Tables[0].Rows.Count > 0)
            {
                StringBuilder strHtml = new StringBuilder();  //记录生成的html代码
                DataTable dt = ds.Tables[0];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Links go to back.aspx with both the comment ID and the commented product ID.
                    // Double quotes are stripped from the title attribute before HTML-encoding,
                    // while the truncated link text is encoded without stripping.
                    strHtml.Append("&nbsp;<a href=\"back.aspx?cmtID=" + dt.Rows[i]["Cmt_ID"] + "&ID=" + dt.Rows[i]["Cmt_CommentedID"] + "\" title=\"" 
                                   + HttpContext.Current.Server.HtmlEncode(Convert.ToString(dt.Rows[i]["Cmt_Title"]).Replace("\"", "")) + "\">"
                                   + HttpContext.Current.Server.HtmlEncode(subString(Convert.ToString(dt.Rows[i]["Cmt_Title"]), titleNum)) + "</a>&nbsp;");
                }
                return strHtml.ToString();
            }
            else
            {
                // The empty message follows commentType, matching whichever ranking was requested.
                if (commentType == 1)
                {
                    return "暂无热门点评";
                }
                else
                {

                    return "暂无点评排行";
                }
            }           
        }

        /// <summary>
        /// 根据商品ID获取商品实体
        /// </summary>
        /// <param name="Pro_ID">商品ID</param>
        /// <returns>商品实体</returns>
        public PelneLor.Model.Product GetIdModel(int Pro_ID)
        {
            PelneLor.Model.Product model = new PelneLor.Model.Product();
            // The constant column PersistStatus with value 1 is added beside all product columns,
            // and the ID is passed as the @Pro_ID parameter.
            string sqlText = "Select\t*, 1 PersistStatus  From [PelneLor_Product] where Pro_ID=@Pro_ID";
            SqlParameter[] parms = { new SqlParameter("@Pro_ID", Pro_ID) };
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sqlText, parms);
            // When no product matches, the freshly constructed model is returned without loading,
            // so callers get an object rather than null and must inspect its fields to tell.
            if (ds.Tables[0].Rows.Count == 0)
            {
                return model;
            }
            else
            {
                model.LoadFromRow(ds.Tables[0].Rows[0]);
                return model;
            }
        }

        /// <summary>
        /// 分页获取全部商品
        /// </summary>
        public List<PelneLor.Model.Product> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // The field list, table, key column and sort clause go to DbHelper.ExecutePage with
            // the page numbers, and RecordCount and PageCount come back through its out
            // parameters.
            string fields = " *, 1 PersistStatus";
            string table = "PelneLor_Product ";
            string key = "Pro_ID";
            string orderBy = "order by Pro_ID Desc";
            DataTable dt = DbHelper.ExecutePage(fields, table, key, orderBy, PageIndex, PageSize, out RecordCount, out PageCount, null);
            // The page's table is turned into models through its DefaultView by
            // LoadListFromDataTable.
            return LoadListFromDataTable(dt.DefaultView);
        }

        /// <summary>
        /// 按指定列的值分页获取商品
        /// </summary>
        public List<PelneLor.Model.Product> GetListByColumn(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            string fields = "*, 1 PersistStatus";
            // The filter travels inside the table argument. The column name is wrapped in brackets
            // with any ']' doubled, so "a]b" becomes "[a]]b]", and a null name gives "[]". The
            // value goes in as the @Value parameter, which makes this the only overload here that
            // passes parameters to ExecutePage.
            string table = "PelneLor_Product where [" + (columnName ?? "").Replace("]", "]]") + "] =@Value";
            string key = "Pro_ID";
            string orderBy = "order by Pro_ID Desc";
            SqlParameter[] parms = { new SqlParameter("@Value", value) };
            DataTable dt = DbHelper.ExecutePage(fields, table, key, orderBy, PageIndex, PageSize, out RecordCount, out PageCount, parms);
            return LoadListFromDataTable(dt.DefaultView);
        }

        /// <summary>
        /// 按指定字段和条件分页获取商品
        /// </summary>
        public List<PelneLor.Model.Product> GetListByColumn(string Field, string Condition, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // Field and Condition are spliced into the SQL text unchanged, so the caller supplies
            // valid SQL fragments. Field must be non-empty because ", 1 PersistStatus" follows it.
            // For example, Condition "Pro_Audit=1" yields the table text "PelneLor_Product where
            // Pro_Audit=1".
            string fields = Field + ", 1 PersistStatus";
            string table = "PelneLor_Product where " + Condition;
            string key = "Pro_ID";
            string orderBy = "order by Pro_ID Desc";
            DataTable dt = DbHelper.ExecutePage(fields, table, key, orderBy, PageIndex, PageSize, out RecordCount, out PageCount, null);
            return LoadListFromDataTable(dt.DefaultView);
        }

        /// <summary>
        /// 按指定字段、排序字段和条件分页获取商品
        /// </summary>
        public List<PelneLor.Model.Product> GetListByColumn(string Field, string OrdcerFields, string Condition, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            string fields = Field + ", 1 PersistStatus";
            string table = "PelneLor_Product where " + Condition;
            string key = "Pro_ID";
            // " Desc" applies only to the last listed column. "Pro_SaleNum" gives "order by
            // Pro_SaleNum Desc", but "Pro_CID,Pro_SaleNum" sorts Pro_CID ascending and only
            // Pro_SaleNum descending.
            string orderBy = "order by " + OrdcerFields + " Desc";
            DataTable dt = DbHelper.ExecutePage(fields, table, key, orderBy, PageIndex, PageSize, out RecordCount, out PageCount, null);
            return LoadListFromDataTable(dt.DefaultView);
        }

    }
}
