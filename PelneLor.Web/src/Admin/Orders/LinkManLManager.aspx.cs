/*
 * Lists every order in a paged GridView for administrators who hold view permission on code
 * 006004000. Page_Load binds on first load and whenever the request carries a non-empty Event
 * value. lManBind loads all orders, builds a PageSet from the count and the shared PageSize, and
 * clamps the page index. Each data row then has its second and third cells replaced by links to
 * the member page, showing the member's real name and user name, both looked up per row.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.DBUtility;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;
using Shop.Web.UI;
using System.Collections.Generic;

namespace PelneLor.Web.Admin.Orders
{
    public class LinkManLManager : System.Web.UI.Page
    {
        protected GridView GridView1;

        private PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
     
        private BasePage bp = null;
        /// <summary>
        /// The paging state built by lManBind from the order count, the page size and the requested
        /// index.
        /// </summary>
        public PageSet ps;
        protected void Page_Load(object sender, EventArgs e)
        {
            //操作查看此页面的权限
            if (!PowerTree.PowerPass.isPass("006004000", PowerTree.PowerPanel.PowerType.查看))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
                
            }
            if (!IsPostBack || Request["Event"] != null && Request["Event"] != "")
            {
                lManBind();
            }
        }
        //绑定
        private void lManBind()
        {
            
            //获取索引值
            int pageIndex = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (pageIndex < 0)
            {
              pageIndex = 0;
            }
            // Without an Event value the index is forced to 0, so only paging requests honour
            // pageIndex.
            if (Request["Event"] == null || Request["Event"] == "")
            {
                pageIndex = 0;
            }
            List<PelneLor.Model.Orders> or = bll.GetAll();
            GridView1.DataSource = or;
            ps = new PageSet(or.Count, PageSet.PageSize, pageIndex);

            // An index at or beyond the last page is set to the last page. With PageCount 3,
            // pageIndex 5 becomes 2, and pageIndex 1 stays 1.
            if (!(ps.PageCount > pageIndex + 1))
            {
                pageIndex = ps.PageCount - 1;
            }
            GridView1.PageSize = PageSet.PageSize;
            GridView1.PageIndex = pageIndex;
            if (or.Count < 1)
            {
                GridView1.BackColor = System.Drawing.Color.White;
            }
            GridView1.DataBind();
        }
        //行绑定
        protected void dgTBOrderInfo_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header, footer and pager rows carry no Orders item, so they are skipped.
            if (!(e.Row.DataItem is PelneLor.Model.Orders))
                return;
            PelneLor.Model.Orders modelor = (e.Row.DataItem as PelneLor.Model.Orders);
            if (modelor != null)
            {
                //会员真是听名称
                e.Row.Cells[1].Text = "<a href=\"../Consumer/MemberInfo.aspx?Pro_ID=" + modelor.UserId + "\">" + HttpUtility.HtmlEncode(UserReal(Convert.ToInt32(modelor.UserId))) + "</a>";
                e.Row.Cells[2].Text = "<a href=\"../Consumer/MemberInfo.aspx?Pro_ID=" + modelor.UserId + "\">" + HttpUtility.HtmlEncode(UserName(Convert.ToInt32(modelor.UserId))) + "</a>";
            }
         }
        //获取用户名
        protected string UserName(int UserID)
        {
            string  reauser="";
            PelneLor.BLL.UserCommon bll = new PelneLor.BLL.UserCommon();
            // Returns the first matching user's name, or an empty string when no user has this
            // UID.
            List<PelneLor.Model.UserCommon> ius= bll.GetListByColumn("UID", UserID);
            if (ius.Count > 0)
            {
                reauser = ius[0].UserName;
            }
            return reauser;
        }
        //获取用户真实名
        protected string UserReal(int UserID)
        {
            string reauser = "";
            PelneLor.BLL.MemberInfo bll = new PelneLor.BLL.MemberInfo();
            // Same lookup against the member table, returning cTrueName, or an empty string when
            // nothing matches.
            List<PelneLor.Model.MemberInfo> ius = bll.GetListByColumn("UID", UserID);
            if (ius.Count > 0)
            {
                reauser = ius[0].cTrueName;
            }
            return reauser;
        }
    }
}
