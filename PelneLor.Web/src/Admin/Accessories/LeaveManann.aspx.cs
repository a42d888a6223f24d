/*
 * Admin page that lists message records ten per page and answers form posts that delete or approve
 * them. Page_Load looks for non-blank Option and ID fields. If both are present, it runs a
 * permission-checked action, writes a short text reply and ends the response. Otherwise, the first
 * request binds page 1, and later pager events rebind through StartLoad. Protected helpers turn
 * stored codes into display text.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Model;
using PowerTree;
using PelneLor.Web.Admin.Control;
using System.Data.SqlClient;
using PelneLor.BLL;


namespace PelneLor.Web.Admin.Accessories
{
    public partial class LeaveManann : System.Web.UI.Page
    {

        /// <summary>
        /// One business-layer instance serves listing, deleting and approving within a request.
        /// </summary>
        private PelneLor.BLL.PelneLor_LeaveWord datab = new PelneLor.BLL.PelneLor_LeaveWord();

      
        protected void Page_Load(object sender, EventArgs e)
        {
            // Attached on every request, postbacks included, so the pager's page-change event
            // reaches StartLoad.
            PageNavigator1.OnPageChange += new PageChangeHandler(PageNavigator1_PageChange);
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
            {
                string people = Request.Form["Option"].Trim();
                // An unknown option or a failed permission check writes nothing, and the response
                // still ends below.
                if (people == "del" && PowerPass.isPass("013003003", PowerPanel.PowerType.Delete))
                {
                    string id = Request.Form["ID"].Trim();
                    del(id);
                }
                else if (people == "Auditing" && PowerPass.isPass("013003006", PowerPanel.PowerType.Audit))
                {
                    string id = Request.Form["ID"].Trim();
                    Auditing(id);
                }
                // Ending here keeps the page's HTML out of the reply, so the caller receives only
                // what del or Auditing wrote, or an empty body.
                Response.End();
            }
            else
            {
                if (!IsPostBack)
                {
                  
                    StartLoad(1);
                }
            }
        }
        protected void PageNavigator1_PageChange(object sender, int PageIndex)
        {
            StartLoad(PageIndex);
        }

        protected void StartLoad(int PageIndex)
        {
            int count = 0;
            int PageCountTemp = 0;
            List<PelneLor.Model.PelneLor_LeaveWord> list = new List<PelneLor.Model.PelneLor_LeaveWord>();
            // All columns, no condition, ten rows per page; the total count and page count come
            // back through the out parameters and feed the pager.
            list = datab.GetListByColumn(" * ", "", PageIndex, 10, out count, out PageCountTemp);
            PageNavigator1.PageCount = PageCountTemp;
            PageNavigator1.PageIndex = PageIndex;
            PageNavigator1.RecordCount = count;
            LeaveManannR.DataSource = list;
            LeaveManannR.DataBind();
        }

        protected void DataList1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {

        }

        /// <summary>
        /// 留言类型
        /// </summary>
        /// <param name="TyID"></param>
        /// <returns></returns>
        protected string LeaveType(string TyID)
        {
            // Codes "1" to "5" map to fixed category labels; any other value, null included, gives
            // an empty string.
            string  str = TyID;
            switch (str)
            {
                case "1":
                    return "普通反馈";
                case "2":
                    return "购物投诉";
                case "3":
                    return "询问求购";
                case "4":
                    return "售后咨询";
                case "5":
                    return "加盟合作";
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// 批量删除留言
        /// </summary>
        /// <param name="sid"></param>
        private void del(string sid)
        {
            // Takes a comma-separated id list. For example, "3,7,,x" splits into four parts: the
            // blank is skipped, "x" fails conversion and is not counted, so sun is 2 if both
            // deletes succeed.
            string[] stock = sid.Split(',');
            int counts=stock.Length;
            int sun = 0;
            for (int xy = 0; xy < stock.Length; xy++)
            {
                if (!stock[xy].Trim().Equals(""))
                {
                    try
                    {
                        datab.Delete(Convert.ToInt32(stock[xy]));
                        sun++;
                    }
                    catch
                    {

                    }
                }
            }
            // The reply is a count, a percent sign, then a message repeating the count.
            Response.Write(sun + "%成功删除" + sun + "条信息！");
        }
        /// <summary>
        /// 审核留言
        /// </summary>
        /// <param name="id"></param>
        private void Auditing(string id)
        {
            // Sets the auditing column to 1 for one id; a non-numeric id makes Convert.ToInt32
            // throw.
            datab.Amend(Convert.ToInt32(id), "LW_IsAuditing", 1);
            Response.Write("1%审核成功，将会在前台显示。");
        }

        /// <summary>
        /// 是否审核
        /// </summary>
        /// <param name="Aud"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        protected string Auditings(string Aud, string id)
        {
            string str = string.Empty;
            // Only "0" counts as unapproved and yields a link calling the client-side Auditing
            // function with the id; any other value shows the approved label.
            if (Aud == "0")
            {
                str = "<a href=\"#\" onclick=\"javascript:Auditing(" + id + ")\">未审核</a>";
            }
            else
            {
                str = "<span style='color:red;'>审核</span>";
            }
            return str;
        }
    }
}
