/*
 * Lists order cards in a paged GridView and also handles card deletion. A POST with non-empty
 * Option and ID form fields is treated as a bare delete call and ends without rendering. Any other
 * request checks view permission, keeps the State and OCType query values in ViewState and binds
 * the grid through BindData. RowDataBound turns each card into display text, using StrProduct and
 * State for lookups and GetPowerStr to pass the delete permission into the client-side Mdelete
 * link.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;
using System.Data.SqlClient;
using System.Web.UI.Design;
using System.Drawing;
using PelneLor.DBUtility;
using PowerTree;
using Shop.Web.UI;

namespace PelneLor.Web.Admin.OrderCard
{
    public class CardList : System.Web.UI.Page
    {
        protected GridView dgTBCardInfo;

        BasePage bp = null;
        public PageSet ps;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both fields must be present and non-blank to take the delete path; otherwise the
            // request falls through to normal page display.
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
            {
                string Option = Request.Form["Option"].Trim();
                if (Option == "del" && PowerPass.isPass("008005003", PowerTree.PowerPanel.PowerType.delete))
                {
                    string delID = Request.Form["ID"].Trim();
                    BetchCardDel(delID);
                }
                // Response.End stops the page here, so the caller gets only what BetchCardDel
                // wrote and never the grid markup; an unknown Option or a missing permission still
                // ends here with an empty response.
                Response.End();
            }
            else
            {
                if (!PowerPass.isPass("008005000", PowerTree.PowerPanel.PowerType.see))
                {
                    bp = new BasePage();
                    bp.PageError("对不起，你没有查看此页面的权限！","../index.aspx");
                }
                if (!IsPostBack)
                {
                    if (Request.QueryString["State"] != null)
                    {
                        // Filters are copied into ViewState so they survive postbacks; BindData
                        // applies them only when both State and OCType are present.
                        this.ViewState["State"] = Request.QueryString["State"];
                    }

                    if (Request.QueryString["OCType"] != null)
                    {
                        this.ViewState["OCType"] = Request.QueryString["OCType"];
                    }

                    BindData();
                }
                // A non-empty Event parameter forces a rebind on postback, which is how a page
                // change reaches BindData with its pageIndex.
                if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
                {
                    BindData();
                }
            }
        }
        // 分页
        private void BindData()
        {
            // A non-numeric pageIndex makes int.Parse throw; negative values are raised to 0.
            int pageIndex = (Request["pageIndex"] == null) ? 0 : int.Parse(Request["pageIndex"]);
            if (pageIndex < 0)
            {
                pageIndex = 0;
            }
            // Without an Event parameter the requested page is ignored, so a plain load always
            // starts on the first page.
            if (Request["Event"] == null || Request["Event"] == "")
            {
                pageIndex = 0;
            }
            PelneLor.BLL.OrderCard bll = new PelneLor.BLL.OrderCard();
            List<PelneLor.Model.OrderCard> data = bll.GetAll();
            // With both filters set, OCType picks the query. Use filters OCW_WhetherRelease by
            // State, and Abate calls GetListAbuth. Any other OCType must be numeric, because it
            // goes through Convert.ToInt32 to filter OCW_OCOrPro together with State. Otherwise
            // the full GetAll list stays.
            if (this.ViewState["State"] != null && this.ViewState["OCType"] != null)
            {
                if (this.ViewState["OCType"].ToString()=="Use")
                {
                    data = bll.GetListByColumn("OCW_WhetherRelease", Convert.ToInt32(this.ViewState["State"]));
                }

                else if (this.ViewState["OCType"].ToString()=="Abate")
                {
                    data = bll.GetListAbuth();
                }
                else
                {
                    data = bll.GetListByColumn("OCW_OCOrPro", Convert.ToInt32(this.ViewState["OCType"]), "OCW_WhetherRelease", Convert.ToInt32(this.ViewState["State"]));
                }
               
            }
            dgTBCardInfo.DataSource = data;
            ps = new PageSet(data.Count, PageSet.PageSize, pageIndex);
            // Clamps to the last page: with PageCount 3 and a requested index of 5, the index
            // becomes 2.
            if (ps.PageCount <= pageIndex + 1)
            {
                pageIndex = ps.PageCount - 1;
            }
            dgTBCardInfo.PageSize = PageSet.PageSize;
            dgTBCardInfo.PageIndex = pageIndex;
            if (data.Count < 1)
            {
                dgTBCardInfo.BackColor = Color.White;
            }
            dgTBCardInfo.DataBind();
        }

        protected void dgTBCardInfo_RowDataBound(object sender, GridViewRowEventArgs e)
        {
               
            if (e.Row.DataItem is PelneLor.Model.OrderCard)
            {
                PelneLor.Model.OrderCard oc = e.Row.DataItem as PelneLor.Model.OrderCard;
                if (oc != null)
                {
                    // Cell indices must match the grid's column order; type 1 shows as this shop's
                    // card and anything else as another company's card.
                    e.Row.Cells[1].Text = oc.OCW_Type.ToString() == "1" ? "本商城充值卡" : "其它公司充值卡";

                    e.Row.Cells[3].Text = oc.OCW_Price + "元";
                    e.Row.Cells[4].Text = oc.OCW_Point + oc.OCW_Unit;
                    e.Row.Cells[5].Text = oc.Pro_ID == null ? "不通过商城出售" : StrProduct(Convert.ToInt32(oc.Pro_ID));
                    // An expired date overrides the stored status, so State is queried only for
                    // cards still valid.
                    e.Row.Cells[6].Text = oc.OCW_ExpirationDate < DateTime.Now ? "已失效" : State(Convert.ToInt32(oc.OCW_ID));
                    e.Row.Cells[7].Text = Convert.ToDateTime(oc.OCW_ExpirationDate).ToString("yyyy-MM-dd");

                    // Cards whose release value is 1 or 2 get plain text instead of links, so they
                    // cannot be deleted or edited from this list.
                    if (oc.OCW_WhetherRelease.ToString() == "1" || oc.OCW_WhetherRelease.ToString() == "2")
                    {
                        e.Row.Cells[10].Text = "删除&nbsp;&nbsp;编辑";
                    }
                    else
                    {
                        // The second Mdelete argument is t or f from GetPowerStr, telling the
                        // client whether the current administrator may delete.
                        e.Row.Cells[10].Text = "<a href=\"#\" onclick=\"Mdelete(" + oc.OCW_ID + ",'" + GetPowerStr("del") + "')\">删除</a>&nbsp;&nbsp;" +
                           "<a href=\"CardModify.aspx?id=" + oc.OCW_ID + "\">编辑</a>";
                    }

                }
            }
        }
        /// <summary>
        /// Returns the name of the first product matching the id, or a not-found text when the
        /// lookup returns nothing.
        /// </summary>
        protected string StrProduct(int id)
        {
            string cardob = "";
            PelneLor.BLL.Product u = new PelneLor.BLL.Product();
            List<PelneLor.Model.Product> list = u.GetId(id);
            if (list.Count > 0)
            {
                cardob = list[0].Pro_Name.ToString();
            }
            else
            {
                cardob = "未找到该商品";
            }
            return cardob.ToString();
        }
        /// <summary>
        /// Reloads the card by id and maps OCW_WhetherRelease to coloured HTML. The mapping depends
        /// on whether the card is tied to a product. With a product, 0 is unused and 1 is used.
        /// Without one, 0 is unsold, 2 is sold and 1 is used. Any other value yields an empty
        /// string. list[0] requires the lookup to find the card.
        /// </summary>
        protected string State(int id)
        {
            string state = "";
            PelneLor.BLL.OrderCard u = new PelneLor.BLL.OrderCard();
            List<PelneLor.Model.OrderCard> list = u.GetId(id);
            if (list[0].Pro_ID != null)
            {
                switch (list[0].OCW_WhetherRelease.ToString())
                {
                    case "0":
                        state = "<span style='color:#00FF00'>未使用</span>";
                        break;
                    case "1":
                        state = "<span style='color:#666666'>已使用</span>";
                        break;

                    default:
                        break;
                }
            }
            else
            {
                switch (list[0].OCW_WhetherRelease.ToString())
                {
                    case "0":
                        state = "<span style='color:red'>未售出</span>";
                        break;
                    case "2":
                        state = "<span style='color:#666666'>已售出</span>";
                        break;
                    case "1":
                        state = "<span style='color:#FF0000'>已使用</span>";
                        break;

                    default:
                        break;
                }
            }

            return state.ToString();
        }

      
        //删除
        private void BetchCardDel(string id)
        {
            string ebID = "";
            // A comma past the first character is read as a list with a trailing comma, which is
            // cut off: 3,7, becomes 3,7.
            if (id.IndexOf(",") > 0)
            {
                ebID = id.Substring(0, id.Length - 1);
            }
            else
            { 
                ebID = id;
            }
            // Only comma-separated integers with optional spaces reach BatchDelect; anything else
            // gets the same empty response and deletes nothing.
            if (!Regex.IsMatch(ebID, @"^\s*\d+(\s*,\s*\d+)*\s*$"))
            {
                Response.Write(string.Empty);
                return;
            }
            PelneLor.BLL.Communal com = new PelneLor.BLL.Communal();
            //批量删除
            com.BatchDelect("PelneLor_OrderCard", "OCW_ID", ebID);
            Response.Write(string.Empty);
        }

        //权限
        public string GetPowerStr(string powertype)
        {
            string powerTip = "";
            switch (powertype)
            {              
                case "del":
                    powerTip = PowerPass.isPass("008005003", PowerTree.PowerPanel.PowerType.delete) ? "t" : "f";
                    break;
            }
            return powerTip;
        }
    }
}
