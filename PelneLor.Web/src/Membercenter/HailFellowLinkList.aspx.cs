/*
 * Lists the friend links published by the logged-in member (publisher type 1) in a paged GridView,
 * with delete and edit links on each row. BindData loads the list and sets the page index, and
 * RowDataBound writes the status text and the action links. BetchCardDel is registered with
 * AjaxPro so the client-side delete script can call it. The delete link and BetchCardDel both
 * check the same delete permission.
 */
using System;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.TemplateAction;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PelneLor.Model;
using System.Data.SqlClient;
using System.Collections.Generic;
using PowerTree;
using System.Web;

namespace PelneLor.Web.Membercenter
{
    /// <summary>
    ///合作伙伴列表
    /// </summary>
    public class HailFellowLinkList : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected GridView dgTBHailFellowLink;
        public PelneLor.Common.PageSet ps;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registration runs on every request so client script on the page can call the
            // AjaxMethod members.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(HailFellowLinkList));
            if (!IsPostBack)
            {
                BindData();
            }
            if (!IsPostBack || ((Request["Event"] != null) && Request["Event"] != ""))
            {
                BindData();
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void BindData()
        {
            // pageIndex is parsed with int.Parse, so it must be an integer when present. Negative
            // values are raised to 0, and any request without an Event value restarts at page 0.
            int V_Page = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (V_Page < 0)
            {
                V_Page = 0;
            }
            if ((Request["Event"] == null) || (Request["Event"] == ""))
            {
                V_Page = 0;
            }
            PelneLor.BLL.HailFellowLink bll = new PelneLor.BLL.HailFellowLink();
            List<PelneLor.Model.HailFellowLink> lst = bll.GetListByColumn("PutoutID", Session["MemberID"], "PutoutTyID", 1);
            dgTBHailFellowLink.DataSource = lst;

            ps = new PageSet(lst.Count, PageSet.PageSize, V_Page);
            // The index is pulled back to the last page when it is not below it. With 3 pages and
            // pageIndex 5, the test 3 > 6 fails and the index becomes 2.
            if (!(ps.PageCount > V_Page + 1))
            {
                V_Page = ps.PageCount - 1;
            }
            dgTBHailFellowLink.PageSize = PageSet.PageSize;
            dgTBHailFellowLink.PageIndex = V_Page;
            if (lst.Count < 1)
            {
                dgTBHailFellowLink.BackColor = Color.White;
            }
            dgTBHailFellowLink.DataBind();
        }

        /// <summary>
        /// gridview绑定数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void dgTBHailFellowLink_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.DataItem is PelneLor.Model.HailFellowLink)
            {
                //绑定审核状态
                PelneLor.Model.HailFellowLink model = e.Row.DataItem as PelneLor.Model.HailFellowLink;
                if (model != null)
                {
                    // A SiteState of 1 shows as pending review; every other value shows as finally
                    // approved.
                    e.Row.Cells[4].Text = model.SiteState.ToString() != "1" ? "终审通过" : "待审核";
                    // The delete link passes the row id and the "t" or "f" permission flag to the
                    // client Mdelete function; the edit link opens HailFellowLink.aspx with the
                    // id.
                    e.Row.Cells[5].Text = "<a href=\"#\" onclick=\"Mdelete(" + model.ID + ",'" + GetPowerStr("del") + "')\">删除</a>&nbsp;&nbsp;<a href=\"HailFellowLink.aspx?ID=" + model.ID + "\">编辑</a>";
                }
            }
        }

        /// <summary>
        /// 批量删除用户
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        /// 
        [AjaxPro.AjaxMethod]
        public string BetchCardDel(string id)
        {
            if (PowerTree.PowerPass.isPass("013008003", PowerTree.PowerPanel.PowerType.del) == false)
            {
                return "false";
            }
            else
            {
                string V_ID = "";
                // A comma after the first character is taken as a trailing comma and the last
                // character is cut, so "3,5," becomes "3,5".
                if (id.IndexOf(",") > 0)
                {
                    V_ID = id.Substring(0, id.Length - 1);
                }
                else
                {
                    V_ID = id;
                }
                // Only digits and commas may reach BatchDelect; the id list is refused with
                // "false" if it holds any other character.
                foreach (char c in V_ID)
                {
                    if ((c < '0' || c > '9') && c != ',')
                    {
                        return "false";
                    }
                }

                Communal _cmu = new Communal();
                _cmu.BatchDelect("PelneLor_HailHellowLink", "ID", V_ID);

                // An empty string tells the caller the delete succeeded; "false" means no
                // permission or a bad id list.
                return string.Empty;
            }
        }
        /// <summary>
        /// 获得权限
        /// </summary>
        /// <param name="powertype">权限类型</param>
        /// <returns>t操作，f不操作</returns>
        public string GetPowerStr(string powertype)
        {
            string power = "";
            switch (powertype)
            {
                case "del":
                    power = PowerTree.PowerPass.isPass("013008003", PowerTree.PowerPanel.PowerType.del) == true ? "t" : "f";
                    break;
            }
            return power;
        }
    }
}
