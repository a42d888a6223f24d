/*
 * Lists roles in a paged grid and deletes a role when a form post asks for it. A post carrying
 * both Option and ID acts as a command: "del" deletes that role if the Delete permission for
 * 007002003 is granted, and the response then ends without rendering the page. Any other request
 * needs View permission on 007002000 and, on first load, binds every role to dg1. GetPowerStr
 * gives the markup a "t" or "f" flag for the delete action.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.Common;
using PowerTree;

namespace PelneLor.Web.Admin.Consumer
{
   
    /// <summary>
    /// 角色管理
    /// </summary>
    public partial class RoleManage : System.Web.UI.Page
    {
        PelneLor.BLL.Role dataCA = new PelneLor.BLL.Role();
        /// <summary>
        /// Holds the paging figures computed in grid; it is public so code outside this class can
        /// read it.
        /// </summary>
        public  PageSet ps;
        global::Shop.Web.UI.BasePage bp = null;


        protected void Page_Load(object sender, EventArgs e)
        {
            #region 判断操作权限
            //PowerType [Enum] 
            //查看--View = 2,
            //添加（创建）--Create = 1,
            //删除--Delete = 3,
            //修改--Modify = 4
            if (!String.IsNullOrEmpty(Request.Form["Option"]) && !Request.Form["Option"].Trim().Equals("") && !String.IsNullOrEmpty(Request.Form["ID"]) && !Request.Form["ID"].Trim().Equals(""))
            {
                string op = Request.Form["Option"].Trim();
                switch (op)
                {
                    case "del":
                        // Without permission nothing is deleted, but the response still ends below
                        // with an empty body.
                        if (PowerPass.isPass("007002003", PowerPanel.PowerType.Delete))
                        {
                            int ids = Convert.ToInt32(Request.Form["ID"].Trim());
                            GiftDel(ids);
                        }
                        break;
                }

                Response.End();
            }
            else
            {
                if (!PowerPass.isPass("007002000", PowerPanel.PowerType.View))
                {
                    // The BasePage helper is only created here, on the path that reports missing
                    // View permission.
                    bp = new global::Shop.Web.UI.BasePage();
                    bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
                }
            #endregion

                if (!IsPostBack)
                {
                    grid();
                }
            }
        }

        private void grid()
        {
            int currentPageIndex = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (currentPageIndex < 0) currentPageIndex = 0;
            // The requested page index is used only when an Event parameter comes with it;
            // otherwise the grid always starts on the first page.
            if (Request["Event"] == null || Request["Event"] == "") currentPageIndex = 0;
            List<PelneLor.Model.Role> list = dataCA.GetAll();
            this.dg1.DataSource = list;
            ps = new PageSet(list.Count, PageSet.PageSize, currentPageIndex);
            // Clamps the index to the last page: with 3 pages a request for index 5 gives 3 <= 6,
            // so it becomes 2, while index 1 is left as it is.
            if (ps.PageCount <= currentPageIndex + 1)
            {
                currentPageIndex = ps.PageCount - 1;
            }
            dg1.PageSize = PelneLor.Common.PageSet.PageSize;
            dg1.PageIndex = currentPageIndex;
            if (list.Count < 1)
            {
                dg1.BackColor = System.Drawing.Color.White;
            }
            dg1.DataBind();
        }

        #region 删除
        /// <summary>
        /// 删除角色
        /// </summary>
        /// <param name="id"></param>
        private void GiftDel(int id)
        {
            PelneLor.Model.Role role = new PelneLor.Model.Role();
            role.RoleID = id;
            this.dataCA.Delect(role);
            // Writes an empty body as the reply to the delete post; Page_Load ends the response
            // afterwards.
            Response.Write(String.Empty);
        }
        #endregion

        #region 判断是否有操作权限[PelneLor_Combine]
        /// <summary>
        /// 判断是否有操作权限,有则返回可执行样式。
        /// </summary>
        /// <param name="powertype"></param>
        /// <returns>t:开启   f：锁住</returns> 
        public string GetPowerStr(string powertype)
        {
            string strs = "";
            switch (powertype)
            {
                case "del":
                    // Any powertype other than "del" returns an empty string rather than "t" or
                    // "f".
                    strs = PowerPass.isPass("007002003", PowerPanel.PowerType.Delete) ? "t" : "f";
                    break;
            }
            return strs;
        }
        #endregion
    }
}
