/*
 * Builds a paged HTML table of circle member records and writes it into the template from
 * TemplateDo.GetAnalysisContent(7, 33), replacing {$InfoList$}. The records come from the circle
 * named by the qz_ID query value, or otherwise from those whose Member equals the session's
 * MemberName. Page_Load registers the class with AjaxPro so that client script can call its
 * AjaxMethod members. These members delete members, grant or revoke admin through Legalpower,
 * approve members in bulk through Pass, and delete in bulk while lowering the circle's Number
 * count. Each member-record change runs only after IsOwner confirms that the logged-in member
 * created the circle holding that record.
 */
using System;
using System.Web.UI;
using System.Web;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Text;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.TemplateAction;
namespace PelneLor.Web.Circle
{
    public class Circlemember : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
           
            // Registering the type makes AjaxPro emit client proxies for the AjaxMethod members
            // below; without this step, page script has no way to call them.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Circlemember));
            // The whole page is written straight to the response, so the template supplies the
            // markup around the member table.
            Response.Write(TemplateDo.GetAnalysisContent(7, 33).Replace("{$InfoList$}", xxlist()));
        }

      
        /// <summary>
        /// Returns the form, the member table with ten rows per page, the pager row and the
        /// bulk-action controls as a single HTML string.
        /// </summary>
        public string xxlist()
        {
            string str = "";
            PelneLor.BLL.GarrenixHy tycommon = new PelneLor.BLL.GarrenixHy();
            List<PelneLor.Model.GarrenixHy> tycommopnlist;
            // A qz_ID value selects one circle's members. Convert.ToInt32 throws a FormatException
            // on non-numeric input, so only an integer reaches the filter. str keeps the raw text
            // for the hidden field.
            if(Request["qz_ID"]!=null)
            {
                 str = Request["qz_ID"].ToString();
                 string strWhere = "GarrenixID = " + Convert.ToInt32(str);
                 tycommopnlist = tycommon.GetListtj(strWhere);
            }
            else
            {
                // Without qz_ID, the filter matches the session's MemberName as a string literal,
                // with single quotes doubled. A session with no MemberName throws a
                // NullReferenceException here.
                string strWhere = " Member= '" + Session["MemberName"].ToString().Replace("'", "''") + "'";
                tycommopnlist = tycommon.GetListtj(strWhere);
            }
          StringBuilder sb = new StringBuilder();
            sb.Append(" <form name='form'>");
            // The hidden field nameid1 carries qz_ID to client script, and it is left empty when
            // the list is filtered by member name.
            if (str != "")
            {
                sb.Append(string.Format("<td><input type='hidden'  name='name1' id='nameid1' value='{0}'/></td><td><span id='ConsigneeAddress' class='fontRed'></span></td>", Request["qz_ID"].ToString()) ?? "");
            }
            else
            {
                sb.Append(string.Format("<td><input type='hidden'  name='name1' id='nameid1' value='{0}'/></td><td><span id='ConsigneeAddress' class='fontRed'></span></td>", "") ?? "");
            }
            sb.Append("<table id='tablist' border='0' bordercolor='#EEEEEE' bgcolor='#d1d1d1'  cellpadding='2' cellspacing='1' width='100%' align='center' style='border: solid 1px #BEBEBE' class='table90' >");
            sb.Append("<tr bgcolor='#ffffff'><td height='26' colspan='9' bgcolor='#EEEEEE' class='MYJD_right_02_solid2'>圈子成员管理</td></tr>");
            sb.Append("<tr class='TrTitle' height='25'>");
            sb.Append("<td>选择</td> ");           
            sb.Append("<td>成员名称</td> ");
            sb.Append("<td>加入时间</td>");
            sb.Append("<td>发帖数</td>");
            sb.Append("<td>状态</td>");
            sb.Append("<td>是否管理员</td>");
            sb.Append("<td>操作</td>");
            sb.Append("</tr>");
            // Total pages at ten per page, rounded up. For example, 23 records give Ceiling(2.3) =
            // 3 pages, and 0 records give 0 pages.
            int intListCount = Convert.ToInt32(Math.Ceiling(tycommopnlist.Count / (double)10));   //总页数
            int intStartCount = 1;     //循环开始记录数
            int intEndCount = 1;       //循环最大记录数
            int intCurrPage = 1;
            if (System.Web.HttpContext.Current.Request["page"] != null && System.Web.HttpContext.Current.Request["page"] != "") //如果页面不为空且不为""则取此时的page数值并赋值。
            {
                // int.Parse throws on a non-numeric page value. Only a missing or empty value
                // falls back to page 1.
                intCurrPage = int.Parse(System.Web.HttpContext.Current.Request["page"]);
            }
            // A page above the total, or zero or below, is reset to 1. With no records the total
            // is 0, so every request lands on page 1.
            if (intCurrPage > intListCount || intCurrPage <= 0)
            { intCurrPage = 1; }
            // 1-based record range of the current page. For page 3 of 23 records, start is 21 and
            // end is 30, which is then clipped to 23.
            intStartCount = (intCurrPage - 1) * 10 + 1;
            if (intCurrPage == 1)
                intStartCount = 1;

            intEndCount = 10 * intCurrPage;
            if (intEndCount > tycommopnlist.Count)
            { intEndCount = tycommopnlist.Count; }
            // i is 0-based, so the rows for page 3 of 23 are indexes 20 through 22.
            for (int i = intStartCount - 1; i < intEndCount; i++)
            {
                sb.Append("<tr class='Tr' align='center' height='25' onmouseover='overColor(this)' onmouseout='outColor(this)'>");
                // The checkbox value is the record ID, which the bulk actions read from the
                // checked boxes.
                sb.Append("<td valign='middle'><input id='chkItem' name='chkItem' type='checkbox' value=\"" + tycommopnlist[i].ID+"\" /></td>");
                sb.Append("<td valign='middle'>" + HttpUtility.HtmlEncode(tycommopnlist[i].Member) + "</td>");
                sb.Append("<td valign='middle'>" + tycommopnlist[i].Datetime1 + "</td>");
                sb.Append("<td valign='middle'>" + tycommopnlist[i].hairnumber + "</td>");
                // Pass 0 is shown as not approved, and any other value as approved.
                if (tycommopnlist[i].Pass.ToString() == "0")
                {
                    sb.Append("<td valign='middle'>未通过</td>");
                }
                else
                {
                    sb.Append("<td valign='middle'>通过</td>");
                }
                // Legalpower 0 is shown as not an admin, and any other value as admin.
                if (tycommopnlist[i].Legalpower.ToString() == "0")
                {
                    sb.Append("<td valign='middle'>否</td>");
                }
                else
                {
                    sb.Append("<td valign='middle'>是</td>");
                }
                // Each row's four buttons pass this record's ID to the client functions tg,
                // hydele, hygl and hyqx.
                sb.Append("<td valign='middle'> <input id='Button1' style='background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;' type='button' value='通过' onclick='tg(" + tycommopnlist[i].ID + ")'/> <input id='Button99' style='background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;' type='button' value='删除' onclick='hydele(" + tycommopnlist[i].ID + ")'/>  <input id='Button99' style='background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;' type='button' value='提升为管理' onclick='hygl(" + tycommopnlist[i].ID + ")'/>  <input id='Button99' style='background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;' type='button' value='取消管理' onclick='hyqx(" + tycommopnlist[i].ID + ")'/></td>");
                sb.Append("</tr>");
            }
            sb.Append("<tr bgcolor='#eeeeee'>");
            // The pager row reports the total page count and the current page.
            sb.Append("<td colspan='20' bgcolor='#EEEEEE' > 总共有 <font color=red>" + intListCount + "</font> 页,当前为第 <font color=red>" + intCurrPage + "</font> 页 ");
            //首页设置  
            if (intCurrPage < 2)
            {
                // On the first page, "first" and "previous" appear as plain text instead of links.
                sb.Append("&nbsp;首 页&nbsp;&nbsp;&nbsp;上一页&nbsp;&nbsp;&nbsp;");
            }
            else
            {
                // The pager links keep the request's TypeId, URL-encoded, along with the target
                // page number.
                sb.Append("&nbsp;<a href='Circlemember.aspx?page=1&TypeId=" + System.Web.HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request["TypeId"]) + "'>首 页</a>&nbsp;&nbsp;&nbsp;<a href='Circlemember.aspx?page=" + (intCurrPage - 1).ToString() + "&TypeId=" + System.Web.HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request["TypeId"]) + "'>上一页</a>&nbsp;&nbsp;&nbsp;");
            }
            //尾页设置
            if ((intListCount - intCurrPage) < 1)
            {
                // When no later page exists (including the 0-page case), "next" and "last" appear
                // as plain text.
                sb.Append("下一页&nbsp;&nbsp;&nbsp;尾 页");
            }
            else
            {
                sb.Append("<a href='Circlemember.aspx?page=" + (intCurrPage + 1).ToString() + "&TypeId=" + System.Web.HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request["TypeId"]) + "'>下一页</a>&nbsp;&nbsp;&nbsp;<a href='Circlemember.aspx?page=" + intListCount + "&TypeId=" + System.Web.HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request["TypeId"]) + "'>尾 页</a>");
            }

            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("</table>");
            // A select-all checkbox and two bulk buttons, which call plsc for deleting the checked
            // items and pltg for approving them.
            sb.Append("<td><td colspan='7'><input id='chkall' onclick='SelectAll(chkall)' type='checkbox' value ='100'/>全选/取消<input id='Button1' style='background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;' type='button' value='删除所有选择' onclick='plsc()'/> <input id='Button99' style='background:#f6f6f6;border:0;border-bottom:1px solid silver;border-right:1px solid silver;' type='button' value='所有选择通过' onclick='pltg()'/>  </td>");
            sb.Append(" </form>");
            return sb.ToString();
        }
        /// <summary>
        /// Deletes one member record when the caller owns its circle. It returns an empty string
        /// whether or not the delete ran, so the caller cannot tell the two cases apart.
        /// </summary>
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string GiftDel(int id)
        {
            if (!IsOwner(id)) return "";
            PelneLor.BLL.GarrenixHy tycommon = new PelneLor.BLL.GarrenixHy();
            tycommon.Delect(id);
            return "";
        }
        
        /// <summary>
        /// Makes the member an admin by setting Legalpower to 1. It returns "OK" on success, or an
        /// empty string when the ownership check fails.
        /// </summary>
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string hyglh(int id)
        {
            if (!IsOwner(id)) return "";
            PelneLor.BLL.GarrenixHy tycommon = new PelneLor.BLL.GarrenixHy();
            tycommon.Amend(id, "Legalpower", 1);
            return "OK";
        }
        /// <summary>
        /// Removes admin rights by setting Legalpower to 0, returning the same values as hyglh.
        /// </summary>
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string hyqxh(int id)
        {
            if (!IsOwner(id)) return "";
            PelneLor.BLL.GarrenixHy tycommon = new PelneLor.BLL.GarrenixHy();
            tycommon.Amend(id, "Legalpower", 0);
            return "OK";
        }
        /// <summary>
        /// plid holds record IDs separated by spaces and is expected to end with a trailing space.
        /// asdh is the ID of the circle whose Number count gets reduced.
        /// </summary>
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string dels(string plid,string asdh)
        {
            PelneLor.BLL.GarrenixHy tycommon = new PelneLor.BLL.GarrenixHy();
            PelneLor.Model.GarrenixHy tymodel = new PelneLor.Model.GarrenixHy();
           
                string alllistprize = plid;
                string[] _List = alllistprize.Split(' ');
                // The loop stops at Length - 1, so the final split element is skipped. For
                // example, "4 9 " splits to ["4","9",""] and yields two IDs. Every ID is checked
                // before any delete, so a single unowned ID aborts the whole batch with nothing
                // removed.
                for (int i = 0; i < _List.Length - 1; i++)
                {
                    if (!IsOwner(Convert.ToInt32(_List[i].ToString()))) return "";
                }
                for (int i = 0; i < _List.Length - 1; i++)
                {
                    tycommon.Delect(Convert.ToInt32(_List[i].ToString()));
                }

                PelneLor.BLL.GarrenixEstablish tyesta = new PelneLor.BLL.GarrenixEstablish();
                List<PelneLor.Model.GarrenixEstablish> tyn = tyesta.GetListByColumn("ID", asdh);
                // The circle's stored Number goes down by the count of IDs processed, which is 2
                // in the "4 9 " example.
                int number = Convert.ToInt32(tyn[0].Number) - (_List.Length - 1);

                tyesta.Amend(Convert.ToInt32(asdh), "Number", number);

            return "";
        }
        
        /// <summary>
        /// Approves the listed members by setting Pass to 1. It uses the same space-separated
        /// format, trailing-element skip and check-all-first order as dels.
        /// </summary>
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string xg(string plid)
        {
            PelneLor.BLL.GarrenixHy tycommon = new PelneLor.BLL.GarrenixHy();
            string alllistprize = plid;
            string[] _List = alllistprize.Split(' ');
            for (int i = 0; i < _List.Length - 1; i++)
            {
                if (!IsOwner(Convert.ToInt32(_List[i].ToString()))) return "";
            }
            for (int i = 0; i < _List.Length - 1; i++)
            {
                tycommon.Amend(Convert.ToInt32(_List[i].ToString()), "Pass", 1);
            }
            return "";
        }
        /// <summary>
        /// 成员记录所在的圈子是否为登录会员所建
        /// </summary>
        private bool IsOwner(int id)
        {
            // The method goes from the member record to its GarrenixID, then to that circle's
            // record, and compares the circle's Member with the session name. A missing session
            // name returns false.
            object name = Session["MemberName"];
            return name != null && new PelneLor.BLL.GarrenixEstablish().GetId(new PelneLor.BLL.GarrenixHy().GetId(id).GarrenixID).Member == name.ToString();
        }
       

    }
}
