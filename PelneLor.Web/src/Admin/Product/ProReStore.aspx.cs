/*
 * Lists products whose Pro_Audit column equals 3 in a paged grid and lets an administrator delete
 * or restore them, each action guarded by its own permission. A form post carrying Option and ID
 * is handled as a background request: its text reply is empty on success or a message on refusal,
 * and then the response ends. Other requests rebind the grid on first load or when an Event
 * parameter is present. The image buttons act on the ID in their CommandArgument and then rebind
 * the grid.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
using PowerTree;


namespace PelneLor.Web.Admin.Product
{
    public class ProReStore : System.Web.UI.Page
    {
        protected GridView gvProduct;
        PelneLor.BLL.Product bll = new PelneLor.BLL.Product();
        public PageSet ps = null;
        global::Shop.Web.UI.BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {

            /******设置权限********/
            if (!PowerPass.isPass("001006000", PowerTree.PowerPanel.PowerType.查看权限))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") 
                && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
            {
                string option = Request.Form["Option"].Trim();
                string id = Request.Form["ID"].Trim();
                // Only AbuthDel is acted on; any other option still ends the response with an
                // empty body.
                if (option == "AbuthDel")
                {
                    /********设置权限********/
                    if (!PowerPass.isPass("001006003", PowerTree.PowerPanel.PowerType.删除权限))
                    {
                        Response.Write("对不起，你没有删除数据的权限！");
                    }
                    else
                    {
                        bll.operatePro(id, 2);
                        Response.Write(string.Empty);
                    }
                }
                Response.End();

            }
            else if (!IsPostBack || Request["Event"] != null && Request["Event"] != "")
            {
                BindData();
            }
        }
        private void BindData()
        {
            #region 设置GridView分页

            // pageIndex is zero-based. A missing Event resets it to the first page, so only paging
            // requests keep the requested index. A non-numeric pageIndex makes int.Parse throw.
            int pageIndex = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (pageIndex < 0)
                pageIndex = 0;
            if (Request["Event"] == null || Request["Event"] == "")
                pageIndex = 0;
            #endregion
            int rowCount = 0;
            int pageCount = 0;

            // The call is given pageIndex + 1, a one-based page number; rowCount and pageCount
            // come back as out values.
            List<PelneLor.Model.Product> pros = bll.GetListByColumn("Pro_Audit", 3, pageIndex + 1, PageSet.PageSize, out rowCount, out pageCount);
            gvProduct.DataSource = pros;

            ps = new PageSet(rowCount, PageSet.PageSize, pageIndex);
            // The clamp only changes the grid's PageIndex; the list was already fetched with the
            // requested index. For example, if PageSet reports 3 pages, a requested index of 5
            // becomes 2.
            if (ps.PageCount <= pageIndex + 1)
                pageIndex = ps.PageCount - 1;

            gvProduct.PageSize = PageSet.PageSize;
            gvProduct.PageIndex = pageIndex;

            if (pros.Count < 1)
            {
                gvProduct.BackColor = Color.White;
            }
            gvProduct.DataBind();
        }
        protected void ImageButton3_Click(object sender, ImageClickEventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("001006003", PowerTree.PowerPanel.PowerType.删除权限))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有删除数据的权限！", "../index.aspx");
            }
            else
            {
                int ID = GetProID(((ImageButton)sender));
                // Any failure in the operation or in rebinding is swallowed, so the grid keeps its
                // previous contents.
                try
                {
                    bll.operatePro(ID.ToString(), 2);
                    BindData();
                }
                catch
                {
                }
            }
        }
        private int GetProID(ImageButton sender)
        {
            int id = 0;
            // A missing or non-numeric CommandArgument leaves the ID at 0, and that 0 is still
            // passed to operatePro.
            if (PelneLor.Common.WebUtility.isNumeric(sender.CommandArgument))
            {
                id = Convert.ToInt32(sender.CommandArgument);
                
            }
            return id;
        }

        protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("001006006", PowerTree.PowerPanel.PowerType.还原权限))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有还原数据的权限！", "../index.aspx");
            }
            else
            {
                int ID = GetProID(((ImageButton)sender));
                try
                {
                    // Operation code 4 is used by the restore path, where the delete paths pass
                    // code 2.
                    bll.operatePro(ID.ToString(), 4);
                    BindData();
                }
                catch
                {
                }
            }
        }
        public string className(string classID)
        {
            string result = "无";
            try
            {
                // A non-numeric classID looks up category -1. No match, or any exception, leaves
                // the result as 无.
                int CatId = -1;
                if (PelneLor.Common.WebUtility.isNumeric(classID))
                {//获得商品的父节点
                    CatId = Convert.ToInt32(classID);
                }

                PelneLor.BLL.Pro_Categories pc = new PelneLor.BLL.Pro_Categories();
                List<PelneLor.Model.Pro_Categories> pcs = pc.GetId(CatId);
                if (pcs != null && pcs.Count > 0)
                {
                    result = pcs[0].ProC_CategroiesName;
                }
            }
            catch
            {
            }
            return result;
        }
    }
}
