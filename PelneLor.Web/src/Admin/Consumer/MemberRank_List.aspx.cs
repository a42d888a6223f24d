/*
 * Lists member ranks in a paged grid and deletes a rank when a form post carries Option and ID
 * values. Page_Load first checks page-view permission. It then either handles that delete post,
 * ending the response with an empty body, or binds the grid through BindData. BindData reads every
 * rank, builds the PageSet kept in ps and clamps the requested page index before binding.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Model;
using System.Collections.Generic;
using PelneLor.Common;
using PelneLor.BLL;

namespace PelneLor.Web.Admin.Consumer
{
    public partial class MemberRank_List : System.Web.UI.Page
    {
        private global::Shop.Web.UI.BasePage bp=null;
        public PageSet ps;
        protected void Page_Load(object sender, EventArgs e)
        {
            bool hasPower = PowerTree.PowerPass.isPass("008004000", PowerTree.PowerControl.Const_Power_PageView);
            if (!hasPower)
            {
                this.bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有查看该页面的权限！", "../index.aspx");
            }

            // A post with both Option and ID non-blank is handled as a command. Only "del" with
            // permission deletes, and the response always ends here, so no grid is rendered for
            // it.
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
            {
                string option = Request.Form["Option"].Trim();
                if (option == "del" && hasPower)
                {
                    int id = Convert.ToInt32(Request.Form["ID"].Trim());
                    MemberDel(id);
                }
                Response.End();
            }
            else
            {
                if (!IsPostBack)
                {
                    BindData();
                }


                // Postbacks rebind only when the request carries a non-empty Event value, which is
                // also the value BindData needs before it keeps the requested page index.
                if (!IsPostBack | (Request["Event"] != null && Request["Event"] != ""))
                {
                    BindData();
                }
            }
        }

        private void BindData()
        {
            // The page index comes from the request and is reset to 0 when it is negative or when
            // no Event value is sent, so a plain load starts on the first page.
            int pageindex = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (pageindex < 0)
            {
                pageindex = 0;
            }
            if ((Request["Event"] == null || Request["Event"] == ""))
            {
                pageindex = 0;
            }
            PelneLor.BLL.MemberRand ran = new PelneLor.BLL.MemberRand();
            List<PelneLor.Model.MemberRand> dg = ran.GetAll();
            dgTBMemberRankInfo.DataSource = dg;
            ps = new PageSet(dg.Count, PageSet.PageSize, pageindex);

            // Clamps to the last page. With PageCount 3, a requested index of 5 fails 3 > 6 and
            // becomes 2, while index 1 passes 3 > 2 and is kept.
            if (!(ps.PageCount > pageindex + 1))
            {
                pageindex = ps.PageCount - 1;
            }
            dgTBMemberRankInfo.PageSize = PageSet.PageSize;
            dgTBMemberRankInfo.PageIndex = pageindex;
            if (dg.Count < 1)//当无一条记录时。防止页脚跑位置。
            {
                dgTBMemberRankInfo.BackColor = System.Drawing.Color.White;
            }
            dgTBMemberRankInfo.DataBind();
        }

        protected void btnSearch_Click(object sender, ImageClickEventArgs e)
        {
            BindData();
        }
        protected void dgTBMemberRankInfo_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.DataItem is PelneLor.Model.MemberRand)
            {
                PelneLor.Model.MemberRand model = e.Row.DataItem as PelneLor.Model.MemberRand;
                if (model != null)
                {

                }
            }
        }

        /// <summary>
        /// Deletes by building a model that holds only Rank_ID and passing it to the BLL Delect.
        /// The empty write leaves the command's response body blank.
        /// </summary>
        private void MemberDel(int id)
        {
            PelneLor.BLL.MemberRand m = new PelneLor.BLL.MemberRand();
            PelneLor.Model.MemberRand e = new PelneLor.Model.MemberRand();
            e.Rank_ID = id;
            m.Delect(e);
            Response.Write(string.Empty);
        }

    }
}
