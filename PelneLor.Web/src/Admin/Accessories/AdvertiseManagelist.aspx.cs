/*
 * Admin list page for advertisement records. Page_Load first checks the view permission. It then
 * either handles a posted delete command and ends the response, or on the first load binds all
 * records to the grid. grid() loads the full list from the business layer and lets the GridView
 * page it in memory, using a PageSet built from the record count and the requested page index.
 * Button2_Click deletes every checked row by its data key and rebinds the grid, and the markup
 * calls GetPowerStr to get 't' or 'f' for the delete right.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using PowerTree;
using PowerTree.PowerPanel;
using Shop.Web.UI;//权限命名空间
using System.Data.SqlClient;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.Model;

namespace PelneLor.Web.Admin.Accessories
{
    public partial class AdvertiseManagelist : System.Web.UI.Page
    {
        protected GridView dg1;
        protected Button Button2;

         /// <summary>
         /// Business-layer object shared by grid, GiftDel and the batch delete; the page object,
         /// and so this instance, is created anew for every request.
         /// </summary>
         PelneLor.BLL.AdvertiseManage dataCA = new PelneLor.BLL.AdvertiseManage();
        
        /// <summary>
        /// Created only when a permission check fails, to show the error page.
        /// </summary>
        private BasePage bp =null;//错误命名空间;
        public PageSet ps;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerPass.isPass("013001000", PowerType.查看))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            // Option and ID must both be present and non-blank for the post to be treated as a
            // command; otherwise the normal page load runs.
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
            {
                string Option = Request.Form["Option"].Trim();
                switch (Option)
                {
                    case "del":
                        if (PowerPass.isPass("013001003", PowerType.删除))
                        {
                            // Convert.ToInt32 throws on a non-numeric ID, and nothing here catches
                            // it.
                            int bid = Convert.ToInt32(Request.Form["ID"].Trim());
                            GiftDel(bid);
                        }

                        break;
                }
                // Ending the response returns only GiftDel's empty output instead of the page
                // markup; an unknown Option value also ends here with an empty body.
                Response.End();
            }
            else if (!IsPostBack)
            {
                grid();
            }
        }

        private void grid()
        {

            // The page index is zero-based, and int.Parse throws if it is not numeric. Without an
            // Event parameter the index is reset to the first page.
            int PageIndex = (Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]));
            if (PageIndex < 0)
                PageIndex = 0;
            if (Request["Event"] == null || Request["Event"] == "")
                PageIndex = 0;
            List<PelneLor.Model.AdvertiseManage> DataSet = dataCA.GetAll();
            dg1.DataSource = DataSet;

            ps = new PageSet(DataSet.Count, PageSet.PageSize, PageIndex);
            // Clamps the index to the last page when it is at or past it. Example: with 3 pages, a
            // requested index of 5 becomes 2, while index 1 stays 1.
            if (!(ps.PageCount > (PageIndex + 1)))
                PageIndex = ps.PageCount - 1;
            dg1.PageSize = PageSet.PageSize;
            dg1.PageIndex = PageIndex;
            if (DataSet.Count < 1)
                dg1.BackColor = System.Drawing.Color.White;
            dg1.DataBind();
        }


        protected void Button2_Click(object sender, EventArgs e)
        {

            if (!PowerTree.PowerPass.isPass("013001007", PowerType.其他))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没批量删除的的权限！", "../index.aspx");
            }
            PelneLor.Model.AdvertiseManage yxQuestion = new PelneLor.Model.AdvertiseManage();
            CheckBox chkItem;
            string DataKey;
            int Count = dg1.Rows.Count;
            try
            {
                for (int i = 0; i < Count; i++)
                {
                    // Rows and DataKeys share the same position, so index i links each checkbox to
                    // its record's key.
                    chkItem = ((CheckBox)dg1.Rows[i].FindControl("chkItem"));
                    if (chkItem.Checked)
                    {
                        DataKey = dg1.DataKeys[i].Value.ToString();
                        yxQuestion.AD_ID = System.Convert.ToInt32(DataKey);
                        // One model object is reused for every delete; only its AD_ID changes
                        // between calls.
                        dataCA.Delect(yxQuestion);
                    }
                }
                // Rebinding after the loop drops the removed rows from the grid.
                grid();
            }
            catch (Exception ex)
            {
                // If a delete fails part-way, earlier deletes stay done, and the exception text is
                // written out before the response ends.
                Response.Write(ex.ToString());
                Response.End();
            }
        }

        private void GiftDel(int id)
        {
            PelneLor.Model.AdvertiseManage adm = new PelneLor.Model.AdvertiseManage();
            adm.AD_ID = id;

            dataCA.Delect(adm);
            // An empty body is the whole reply to the posted delete command.
            Response.Write(string.Empty);
        }

        protected void dg1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        public string GetPowerStr(string powertype)
        {
            // Any powertype other than "del" returns an empty string.
            string str = "";
            switch (powertype)
            {
                case "del"://删除
                    if (PowerPass.isPass("013001003", PowerType.删除))
                        str = "t";
                    else
                        str = "f";
                    break;
            }
            return str;
        }


    }

}
