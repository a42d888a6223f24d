/*
 * Shows stored messages in an admin grid and deletes them through AjaxPro calls. Page_Load binds
 * every message on the first request, and each button handler rebinds with its own filter.
 * bindLeaveList loads rows through the shared bll, works out the page with PageSet and binds
 * GridView1. ItemListDel splits a comma list and sends each id to delLeaveword, which deletes only
 * after its checks pass.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
using AjaxPro;


namespace PelneLor.Web.Admin.LeaveWord
{
    public partial class leaveList : System.Web.UI.Page
    {
        /// <summary>
        /// Shared by grid binding and both delete methods.
        /// </summary>
        PelneLor.BLL.PelneLor_LeaveWord bll = new PelneLor.BLL.PelneLor_LeaveWord();

        #region"======Page Load======"
        /// <summary>
        /// Page Load
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, including postbacks, so client script can call the AjaxMethod
            // members.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(leaveList));

            if (!IsPostBack)
            {
                // The string is passed as the where clause and carries its own ordering, so this
                // loads all rows, newest first.
                string strWhere = " 1=1 order by LW_Time desc";
                bindLeaveList(strWhere);
            }
        }
        #endregion

        #region"======绑定留言信息=====" 
        /// <summary>
        /// 绑定留言信息
        /// </summary>
        private void bindLeaveList(string whereStr)
        {
            // int.Parse throws if pageIndex is present but not an integer.
            int pageNo = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (pageNo < 0)
            {
                pageNo = 0;
            }

            // Without a non-empty Event parameter, any pageIndex is ignored and the first page is
            // shown.
            if (Request["Event"] == null || Request["Event"] == "")
            {
                pageNo = 0;
            }

            System.Data.DataSet leaveList = bll.GetList(whereStr);
           
            GridView1.DataSource = leaveList;
            // Paging is computed from the full row count of the filtered result, and the result is
            // kept in the public ps field.
            ps = new PelneLor.Common.PageSet(leaveList.Tables[0].Rows.Count, PelneLor.Common.PageSet.PageSize, pageNo);

            // Clamps to the last page: with 3 pages and pageNo 5, 6 >= 3 gives pageNo 2; with
            // pageNo 2, 3 <= 3 also keeps 2.
            if (ps.PageCount <= pageNo + 1)
            {
                pageNo = ps.PageCount - 1;
            }

            GridView1.PageSize = PelneLor.Common.PageSet.PageSize;
            GridView1.PageIndex = pageNo;

            // An empty result gets a white background instead of the coloured one.
            if (leaveList.Tables[0].Rows.Count < 1)
            {
                GridView1.BackColor = System.Drawing.Color.White;
            }
            else
            {
                GridView1.BackColor = System.Drawing.Color.FromArgb(93, 143, 178);
            }
            GridView1.DataBind();
        }        
        #endregion

        #region"======删除留言=====" 
        /// <summary>
        /// 删除留言
        /// </summary>
        [AjaxMethod(HttpSessionStateRequirement.Read)]
        public void delLeaveword(string lwid)
        {
            // Deletes only if lwid is numeric and the delete permission for code "013003003"
            // passes; otherwise it returns without doing anything.
            if (PelneLor.Common.WebUtility.isNumeric(lwid) && PowerTree.PowerPass.isPass("013003003", PowerTree.PowerPanel.PowerType.Delete))
            {
                try
                {
                    bll.Delete(Convert.ToInt32(lwid));
                }
                catch
                {
                }
            }
        }
        #endregion

        #region"=====删除选中的留言======" 
        /// <summary>
        /// 删除选中的留言
        /// </summary>
        [AjaxMethod(HttpSessionStateRequirement.Read)]
        public void ItemListDel(string idList)
        {
            // Every id goes through delLeaveword, so each one faces the same numeric and
            // permission checks.
            string[] ids = idList.Split(',');
            for (int i = 0; i < ids.Length; i++)
            {
                delLeaveword(ids[i]);
            }
        }
        #endregion
        #region"=====点击按钮======" 
        public PageSet ps;
        protected void Button1_Click(object sender, EventArgs e)
        {
            //显示所有留言
            string strWhere = " 1=1 order by LW_Time desc";
            bindLeaveList(strWhere);
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            //显示新的留言
            string strWhere = " LW_IsRead=0 order by LW_Time desc";
            bindLeaveList(strWhere);
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            //显示未审核的留言
            string strWhere = " LW_IsAuditing=0 order by LW_Time desc";
            bindLeaveList(strWhere);
        }

        protected void Button4_Click(object sender, EventArgs e)
        {
            //显示未回复的留言
            string strWhere = " LW_IsRevert=0 order by LW_Time desc";
            bindLeaveList(strWhere);
        }
        #endregion
    }
}
