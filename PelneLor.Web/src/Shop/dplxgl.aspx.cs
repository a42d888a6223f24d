/*
 * Lists the guest messages left for the signed-in member's shop as a paged HTML table, and deletes
 * them through AjaxPro calls from the page. Page_Load registers the class for AjaxPro and puts
 * xxlist's HTML in place of the {$InfoList$} marker in the page template. The shop is looked up
 * from the session MemberID, and only the first shop found is used. Both delete methods check each
 * id with IsShopWord before deleting, so messages of other shops are left alone.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PelneLor.TemplateAction;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.Model;
using System.Text;
using System.Collections.Generic;


namespace PelneLor.Web.Shop
{
    public partial class dplxgl : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registration makes the AjaxMethod members below callable from browser script on this
            // page.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(dplxgl));
            Response.Write(PelneLor.TemplateAction.TemplateDo.GetAnalysisContent(7, 33).Replace("{$InfoList$}", xxlist()));
        }

        public string xxlist()
        {
            PelneLor.BLL.PelneLor_LeaveWord wzn = new PelneLor.BLL.PelneLor_LeaveWord();//留言
            // Prefixing "0" turns a missing MemberID into 0 and leaves a number like "12" as
            // "012", which converts to 12.
            List<PelneLor.Model.PelneLor_Shop> shops = new PelneLor.BLL.PelneLor_Shop().GetListByColumn("UID", Convert.ToInt32("0" + Session["MemberID"]));
            // A member without a shop gets the filter LW_StoreID = 0.
            string sql = " LW_StoreID = " + (shops.Count > 0 ? shops[0].SID : 0);
            List<PelneLor.Model.PelneLor_LeaveWord> list = wzn.GetListtj(sql);

            StringBuilder zcfb = new StringBuilder();
           
            zcfb.Append(" <form name='form'>");
            zcfb.Append(String.Format("<td><input type='hidden'  name='name1' id='nameid1' value='{0}'/></td><td><span id='ConsigneeAddress' class='fontRed'></span></td>", ""));
            zcfb.Append("<table id=\"tablist\" border=\"0\" bordercolor=\"#e3e3e3\" cellpadding=\"1\" cellspacing=\"1\" width=\"100%\" align=\"center\" style=\"border: solid 1px #D5D5D5;font-size:12px\">");
            zcfb.Append("<tr bgcolor='#ffffff'><td height='26' colspan='9' bgcolor='#EEEEEE'>店铺留言管理</td></tr>");
            zcfb.Append("<tr class='TrTitle' height='25'>");

            zcfb.Append("<td>选择</td> ");
            zcfb.Append("<td>留言标题</td> ");
            zcfb.Append("<td>作者</td> ");
            zcfb.Append("<td>留言时间</td>");
            zcfb.Append("<td>是否回复</td>");
            zcfb.Append("<td>操作</td>");
            zcfb.Append("</tr>");
            
            //分页参数
            int zs = Convert.ToInt32(Math.Ceiling(list.Count / Convert.ToDouble("10")));
	        int Si = 1;
	        int Sn = 1;
	        int yema =1;
            
	        if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"]!="")
            {
                yema = int.Parse(HttpContext.Current.Request["page"]);
            }
            // Out-of-range pages fall back to page 1; with no messages zs is 0, so every request
            // shows page 1.
            if (yema > zs || yema <= 0)
            {
                yema = 1;       
            }
	        // Si and Sn are the 1-based first and last rows; for page 3 of 23 messages Si is 21
	        // and Sn is 30 clamped to 23, so the loop below reads indexes 20 to 22.
	        Si = (yema-1)*10 +1;
	        if (yema == 1)Si =1;
	        Sn = 10*yema;
	        if(Sn > list.Count)
	        {
		        Sn = list.Count;
	        }
            //分页
            
            for (int i = Si - 1; i < Sn; i++)
            {
                zcfb.Append("<tr class='Tr' align='center' height='25' onmouseover='overColor(this)' onmouseout='outColor(this)'>");
                zcfb.Append("<td><input id='chkItem' name='chkItem' type='checkbox' value=\"" + list[i].LW_ID + "\" /></td>");
                zcfb.Append("<td><a href='dplxgls.aspx?WZ_ID=" + list[i].LW_ID + "'> " + HttpUtility.HtmlEncode(list[i].LW_Title) + "</a></td>");
                zcfb.Append("<td>" + HttpUtility.HtmlEncode(list[i].LW_UserName) + "</td>");
                zcfb.Append("<td>" + list[i].LW_Time + "</td>");
                // LW_IsRevert 0 shows as not replied; any other value counts as replied.
                if (list[i].LW_IsRevert == 0)
                {
                    zcfb.Append("<td>否</td>");
                }
                else
                {
                    zcfb.Append("<td>是</td>");
                }
                zcfb.Append("<td> <input id='Button99' style='background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;' type='button' value='删除' onclick='hydele(" + list[i].LW_ID + ")'/>"
                    + "<input id='Button88' style='background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;' type='button' value='回复' onclick='location.href=\"dplxgls.aspx?WZ_ID=" + list[i].LW_ID + "\"'/></td>");           
                zcfb.Append("</tr>");
            }
            zcfb.Append("<tr> ");
            zcfb.Append("<td colspan='20'> 总共有 <font color=red>" + zs + "</font> 页,当前为第 <font color=red>" + yema + "</font> 页 ");
            // On page 1 the first and previous links are plain text; from page 2 on they link back
            // and keep the request's TypeId, URL-encoded.
            if(yema <2)
            {
                zcfb.Append("&nbsp;首 页&nbsp;&nbsp;&nbsp;上一页&nbsp;&nbsp;&nbsp;");
            }
            else 
            {
                zcfb.Append("&nbsp;<a href='dplxgl.aspx?page=1&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>首 页</a>&nbsp;&nbsp;&nbsp;<a href='dplxgl.aspx?page=" + (yema-1) + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>上一页</a>&nbsp;&nbsp;&nbsp;");
            }
             // When the current page is the last, or zs is 0, next and last are plain text.
             if(zs - yema <1)
             {
                 zcfb.Append("下一页&nbsp;&nbsp;&nbsp;尾 页");
             }
             else
             {
               zcfb.Append("<a href='dplxgl.aspx?page=" + (yema + 1) + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>下一页</a>&nbsp;&nbsp;&nbsp;<a href='dplxgl.aspx?page=" + zs + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>尾 页</a>");
             }
             zcfb.Append("</td>");
            zcfb.Append("</tr>");
            zcfb.Append("</table>");           
            zcfb.Append("<td><td colspan='7'><input id='chkall' onclick='SelectAll(chkall)' type='checkbox' value ='100'/>全选/取消<input id='Button1' style='background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;' type='button' value='删除所有选择' onclick='plsc()'/> </td>");
            zcfb.Append(" </form>");
            return zcfb.ToString();
        }


        /// <summary>
        /// 留言是否属于当前会员的店铺
        /// </summary>
        private bool IsShopWord(int id)
        {
            List<PelneLor.Model.PelneLor_Shop> shops = new PelneLor.BLL.PelneLor_Shop().GetListByColumn("UID", Convert.ToInt32("0" + Session["MemberID"]));
            // Reads the member's first shop and its whole message list on every call, then tests
            // whether the id is among them; no shop means false.
            return shops.Count > 0 && new PelneLor.BLL.PelneLor_LeaveWord().GetListtj(" LW_StoreID = " + shops[0].SID).Exists(w => w.LW_ID == id);
        }

        /// <summary>
        /// Session read access is required because IsShopWord reads MemberID from the session.
        /// </summary>
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string GiftDel(int id)
        {
            // Returns an empty string whether or not the message was deleted, so the caller cannot
            // tell the outcome from the result.
            if (!IsShopWord(id)) return string.Empty;
            PelneLor.BLL.PelneLor_LeaveWord wzd = new PelneLor.BLL.PelneLor_LeaveWord();
            wzd.Delete(id); 
            return string.Empty;
        }
      
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string dels(string plid, string asdh)
        {
            PelneLor.BLL.PelneLor_LeaveWord dels = new PelneLor.BLL.PelneLor_LeaveWord();

            PelneLor.Model.PelneLor_LeaveWord xh = new PelneLor.Model.PelneLor_LeaveWord();

            // Ids arrive separated by spaces; the loop stops before the last element, so input
            // such as "3 7 " splits into "3", "7", "" and deletes 3 and 7.
            string[] checkItems = plid.Split(' ');
            if (checkItems.Length == 1)
            {
                string[] plidc = plid.Split(' ');
                for (int i = 0; i < plidc.Length - 1; i++)
                {
                    if (!IsShopWord(Convert.ToInt32(plidc[i].ToString()))) continue;
                    dels.Delete(Convert.ToInt32(plidc[i].ToString()));
                }
            }
            for (int i = 0; i < checkItems.Length - 1; i++)
            {               
                // An id outside the member's shop is skipped and the rest continue; a non-numeric
                // id throws from Convert.ToInt32.
                if (!IsShopWord(Convert.ToInt32(checkItems[i].ToString()))) continue;
                dels.Delete(Convert.ToInt32(checkItems[i].ToString()));
            }
            return string.Empty;
        }

    }
}
