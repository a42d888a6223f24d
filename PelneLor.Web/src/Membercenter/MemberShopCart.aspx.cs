/*
 * Member shopping-cart page. Page_Load registers the class for AjaxPro calls and writes a template
 * whose {$ContentList$} placeholder is replaced by the HTML from ContentList. ContentList finds
 * the member's profile row by user name, loads the cart items under that row's UniqueID, and
 * renders ten items per page as table rows, followed by a pager row. It returns an empty string
 * when no member name is in the session, no profile row exists or the cart is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PelneLor.TemplateAction;
using PelneLor.BLL;
using PelneLor.Model;
using System.Text;

namespace PelneLor.Web.Membercenter
{
    /// <summary>
    /// 会员购物车
    /// </summary>
    public partial class MemberShopCart : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(MemberShopCart));
            Response.Write(PelneLor_TemplateReplace.GetAnalysisContent(7, 28).Replace("{$ContentList$}", ContentList()));


        }

        public string ContentList()
        {
            StringBuilder stringBuilder = new StringBuilder();

            // 登录前作为访客放入的商品在会员第一次用购物车时转入会员的（ProfileCommon）：列出之前先用一次
            Cart memberCart = new ProfileCommon().ShoppingCart;
            PelneLor.BLL.ShoppingCart shoppingCart = new PelneLor.BLL.ShoppingCart();
            if (Session["MemberName"] == null)
                return string.Empty;
            // Only the first matching profile row is used, and its UniqueID is the key for the
            // cart items.
            List<PelneLor.Model.ShoppingCart> myList = shoppingCart.GetListByColumnProfile("Username", Session["MemberName"].ToString());

            int pageIndex, pageEnd, page;
            int pageSize;
            if (myList.Count > 0)
            {
                List<PelneLor.Model.ShoppingCart> ShopCart = shoppingCart.GetListByColumnCart("UniqueID", myList[0].UniqueID.ToString());
                if (ShopCart.Count > 0)
                {
                    pageIndex = 1;//开始数
                    pageEnd = 1;//结束数
                    // Example: 23 items give Math.Ceiling(2.3) = 3 pages. The ToString and Convert
                    // round trip only turns the double into an int.
                    pageSize = Convert.ToInt32(Math.Ceiling((ShopCart.Count) / 10.0).ToString());//总页数
                    page = 1;//当前
                    // A missing, non-numeric or out-of-range page falls back to 1, so from here on
                    // page always lies between 1 and the page count.
                    if (!int.TryParse(Request["page"], out page) || page < 1 || page > pageSize)
                        page = 1;
                    // Turns the page into a one-based item range. Example: 23 items on page 3 give
                    // start 21 and end 30, clipped to 23, so the loop covers indexes 20 to 22.
                    pageIndex = (page - 1) * 10 + 1;//开始数
                    if (page == 1)
                        pageIndex = 1;
                    pageEnd = 10 * page;//结束数
                    if (pageEnd > ShopCart.Count)
                    {
                        pageEnd = ShopCart.Count;
                    }
                    // A zero-based loop from pageIndex - 1 up to, but not including, pageEnd.
                    for (int i = pageIndex - 1; i < pageEnd; i++)
                    {
                        stringBuilder.Append("<tr class='Tr' align='center' height='25' onmouseover='overColor(this)' onmouseout='outColor(this)'>");
                        stringBuilder.Append("<td>"+ShopCart[i].ProductId+"</td>");
                        stringBuilder.Append("<td>" + ShopCart[i].ProductName + "</td>");
                        stringBuilder.Append("<td>" + ShopCart[i].ProductIntegral + "</td>");
                        stringBuilder.Append("<td>" + ShopCart[i].Price + "</td>");
                        stringBuilder.Append("<td>" + ShopCart[i].Quantity + "</td>");                      
                        stringBuilder.Append("</tr>");
                    }
                
                    stringBuilder.Append("<tr>");
                    stringBuilder.Append("<td colspan='5'> 总共有 <font color=red>" + pageSize + "</font> 页,当前为第 <font color=red>" + page + "</font> 页 ");
                    // On page 1 the first and previous labels are plain text. Otherwise they link
                    // to page 1 and page - 1, and the TypeId query value is carried along
                    // URL-encoded.
                    if (page < 2)
                    {
                        stringBuilder.Append("&nbsp;首 页&nbsp;&nbsp;&nbsp;上一页&nbsp;&nbsp;&nbsp;");
                    }
                    else
                    {
                        stringBuilder.Append("&nbsp;<a href='MemberShopCart.aspx?page=1&TypeId=" + HttpUtility.UrlEncode(Request["TypeId"]) + "'>首 页</a>&nbsp;&nbsp;&nbsp;<a href='MemberShopCart.aspx?page=" + (page - 1).ToString() + "&TypeId=" + HttpUtility.UrlEncode(Request["TypeId"]) + "'>上一页</a>&nbsp;&nbsp;&nbsp;");
                    }
                    // On the last page the next and last labels are plain text. Otherwise they
                    // link to page + 1 and to the final page.
                    if (pageSize - page < 1)
                    {
                        stringBuilder.Append("下一页&nbsp;&nbsp;&nbsp;尾 页");
                    }
                    else
                    {
                        stringBuilder.Append("<a href='MemberShopCart.aspx?page=" + (page + 1).ToString() + "&TypeId=" + HttpUtility.UrlEncode(Request["TypeId"]) + "'>下一页</a>&nbsp;&nbsp;&nbsp;<a href='MemberShopCart.aspx?page=" + pageSize.ToString() + "&TypeId=" + HttpUtility.UrlEncode(Request["TypeId"]) + "'>尾 页</a>");
                    }
                    stringBuilder.Append("</td>");
                    stringBuilder.Append("</tr>");

                    return stringBuilder.ToString();

                }
            }
            return string.Empty;
        }
        
    }
}
