/*
 * Lists every favorite record in a paged admin grid and deletes selected records through a form
 * post. A request carrying non-empty Option and ID form values is handled as a delete call and
 * ended without rendering; any other request binds the grid. Each grid row shows the product name
 * looked up by its collection ID, a link to the collecting member and a delete link whose
 * permission flag comes from GetPowerStr.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Shop.Web.UI;
using PelneLor.Common;
using PowerTree;
namespace PelneLor.Web.Admin.Accessories
{
    public partial class Collection : System.Web.UI.Page
    {
        public PageSet ps;
        BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // When the view permission check fails, BasePage.PageError is called with the message
            // and the index page.
            if (!PowerPass.isPass("013004000", PowerTree.PowerPanel.PowerType.内外权限))
            {
                bp = new BasePage();
                this.bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
            {
                string Option = Request.Form["Option"].Trim();
                switch (Option)
                {
                    case "del":
                        string mid = Request.Form["ID"].Trim();
                        // The delete permission is checked again on the server, so a delete post
                        // from a user without it removes nothing; the response ends either way.
                        if (GetPowerStr("del") == "t")
                        {
                            BetchDel(mid);
                        }
                        break;
                    default:
                        break;
                }
                Response.End();
            }
            else
            {
                if (!IsPostBack)
                {
                    BindData();
                }
                // On the first request both conditions hold, so the grid is bound twice; on a
                // postback it is rebound only when Event has a value.
                if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
                {
                    BindData();
                }
            }
        }
        private void BindData()
        {
            // int.Parse throws on a non-numeric pageIndex. The requested page is kept only when
            // Event is set; otherwise the grid starts at page 0.
            int pageIndex = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (pageIndex < 0) pageIndex = 0;
            if (Request["Event"] == null || Request["Event"] == "") pageIndex = 0;

            PelneLor.BLL.Favorite Favorite = new PelneLor.BLL.Favorite();
            List<PelneLor.Model.Favorite> model = Favorite.GetAll();

            dgTBCollectionInfo.DataSource = model;
            ps = new PageSet(model.Count, PageSet.PageSize, pageIndex);
            // Clamps the index to the last page: with 3 pages and a requested index of 5, the
            // index becomes 2.
            if (ps.PageCount <= pageIndex + 1) pageIndex = ps.PageCount - 1;
            dgTBCollectionInfo.PageSize = PageSet.PageSize;
            dgTBCollectionInfo.PageIndex = pageIndex;

            if (model.Count < 1)
            {
                dgTBCollectionInfo.BackColor = System.Drawing.Color.White;
            }
            dgTBCollectionInfo.DataBind();
        }

        protected void dgTBCollectionInfo_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.DataItem is PelneLor.Model.Favorite)
            {
                ////取得数据行
                PelneLor.Model.Favorite model = e.Row.DataItem as PelneLor.Model.Favorite;

                if (model != null)
                {
                    // Cell 1 gets the product name, and cell 2 gets a member link with the
                    // HTML-encoded collector name. Cell 4 gets a delete link that hands the row ID
                    // and the t/f permission flag to the client-side Mdelete function.
                    e.Row.Cells[1].Text = StrProduct(Convert.ToInt32(model.CollectionID));
                    e.Row.Cells[2].Text = "<a href='../Consumer/MemberInfo.aspx?Pro_ID=" + model.CollectionUserID + "'>" + HttpUtility.HtmlEncode(model.CollectionName) + "</a>";
                    e.Row.Cells[4].Text = "<a href='#' onclick=\"javascript:Mdelete(" + model.ID + ",'" + GetPowerStr("del") + "')\">删除</a>";
                }
            }
        }
        protected string StrProduct(int id)
        {
            string str = "";
            PelneLor.BLL.Product pb = new PelneLor.BLL.Product();
            List<PelneLor.Model.Product> modelWM = pb.GetId(id);
            // The first matching product supplies the name; no match gives the not-found text
            // instead of throwing.
            if (modelWM.Count > 0)
            {
                str = modelWM[0].Pro_Name.ToString();
            }
            else
            {
                str = "未找到该商品";
            }
            return str.ToString();
        }
        private void BetchDel(string id)
        {
            string sqlid = "";
            // A list with a comma after its first character is taken to end with a trailing comma,
            // which is cut: "3,7," becomes "3,7".
            if (id.IndexOf(",") > 0)
            {
                sqlid = id.Substring(0, id.Length - 1);
            }
            else
            {
                sqlid = id;
            }
            foreach (string part in sqlid.Split(','))
            {
                int number;
                // Every non-empty part must parse as an integer. One bad part aborts the whole
                // delete, while empty parts are let through.
                if (part.Length > 0 && !int.TryParse(part, out number))
                {
                    return;
                }
            }
            PelneLor.BLL.Communal Communal = new PelneLor.BLL.Communal();
            Communal.BatchDelect("PelneLor_Favorite", "ID", sqlid);
        }
        public string GetPowerStr(string powertype)
        {
            string str = "";
            switch (powertype)
            {
                case "del":
                    // Returns "t" when the delete permission passes and "f" otherwise; any other
                    // power type gives an empty string.
                    if (PowerPass.isPass("013004003", PowerTree.PowerPanel.PowerType.删除数据))
                    {
                        str = "t";
                    }
                    else
                    {
                        str = "f";
                    }
                    break;
                default:
                    break;
            }
            return str;
        }
    }
}
