/*
 * Lists the registrations recorded for one product, twenty per page, in a Repeater driven by a
 * PageNavigator whose page-change event reloads the chosen page through StartLoad. A GET with
 * act=del and an IPR_ID deletes one registration. btnOpreate deletes every ID posted in cbID after
 * a permission check and a format check. proID holds the product whose list is shown and builds
 * the return links after a delete, and pro_Name renders a product link for the list markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PelneLor.BLL;
using PelneLor.Model;
using Shop.Web.UI;
using PelneLor.Web.Admin.Control;
using System.Data.SqlClient;
using System.Collections.Generic;
using PelneLor.Common;

namespace PelneLor.Web.Admin.Product
{
    public class showIPR : System.Web.UI.Page
    {  
        protected System.Web.UI.WebControls.Repeater Questionlists;
        protected System.Web.UI.WebControls.Button btnOpreate;
        protected PageNavigator PageNavigator1;
        protected System.Web.UI.WebControls.Label lblTitle;
        PelneLor.BLL.PelneLor_IPReg BLL = new PelneLor.BLL.PelneLor_IPReg();
        BasePage bp = new BasePage();
        /// <summary>
        /// Set from the proID query value on each first load; a missing value converts to 0.
        /// </summary>
        public static int proID = 0;//商品ID
        public PageSet ps;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The handler is attached on every request, postbacks included, because event wiring
            // made in code is not kept between requests.
            PageNavigator1.OnPageChange += new PageChangeHandler(PageNavigator1_PageChange);
            // The delete runs before the list is loaded, and both success and failure go back to
            // this page filtered by proID.
            if (Request["act"] == "del" && !string.IsNullOrEmpty(Request["IPR_ID"]))
            {
                if (!PowerTree.PowerPass.isPass("002001006", PowerTree.PowerPanel.PowerType.Delete))
                {
                    bp = new BasePage();
                    bp.PageError("对不起，你没有删除团购报名的权限！", "../index.aspx");
                }
                try
                {
                    BLL.Del(Convert.ToInt32(Request["IPR_ID"]));
                    alert.showAndGo("报名信息删除成功！", "?proID=" + proID);
                }
                catch
                {
                    alert.showAndGo("对不起，报名信息删除失败，请重试！", "?proID=" + proID);
                }
            }
            if (!IsPostBack)
            {
                proID = Convert.ToInt32(Request["proID"]);
                StartLoad(1);
            }
        }
        /// <summary>
        /// 添加回发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="PageIndex"></param>
        protected void PageNavigator1_PageChange(object sender, int PageIndex)
        {
            StartLoad(PageIndex);
        }
        /// <summary>
        /// 获得报名信息
        /// </summary>
        protected void StartLoad(int PageIndex)
        {
            int TotalCount = 0;
            int AllCount = 0;

            // proID is converted to an int before it goes into the where clause, so a non-numeric
            // value throws; TotalCount becomes the record count and AllCount the page count.
            List<PelneLor.Model.PelneLor_IPReg> list = BLL.GetList(" where Pro_ID =" + Convert.ToInt32(Request["proID"]) + " ", PageIndex, 20, out TotalCount, out AllCount);//查询方法
            PageNavigator1.PageCount = AllCount;//分页控件方法
            PageNavigator1.PageIndex = PageIndex;
            PageNavigator1.RecordCount = TotalCount;

            Questionlists.DataSource = list;
            Questionlists.DataBind();
        }
        /// <summary>
        /// 行数据绑定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (!(e.Row.DataItem is PelneLor.Model.PelneLor_IPReg)) { return; }
            PelneLor.Model.PelneLor_IPReg info = e.Row.DataItem as PelneLor.Model.PelneLor_IPReg;
            if (info != null)
            {
            }
        }
        /// <summary>
        /// 查询报名所属商品
        /// </summary>
        /// <param name="pro_ID"></param>
        /// <returns></returns>
        public string pro_Name(int pro_ID)
        {
            // Any error while loading the product, for instance when no model comes back, yields
            // the error text in place of the link.
            try
            {
                PelneLor.BLL.Product _p = new PelneLor.BLL.Product();
                PelneLor.Model.Product _m = _p.GetIdModel(pro_ID);
                return "<a href=\"../../ProductContent.aspx?ID=" + pro_ID + "\" title=\"查看该商品\" target=\"_blank\">" + _m.Pro_Name + "</a>";
            }
            catch
            {
                return "查询相关商品出错！";
            }
        }
        /// <summary>
        /// 删除选择的数据信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnOpreate_Click(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("002001006", PowerTree.PowerPanel.PowerType.Delete))
            {
                bp.PageError("对不起，你没有删除团购报名的权限！", "../index.aspx");
                return;
            }
            string cbID = Request["cbID"];
            if (string.IsNullOrEmpty(cbID) || cbID.Trim().Length == 0)
            {
                bp.PageError("请选择数据项！", "javascript:history.back();", true);
                return;
            }
            // Accepts only integers separated by commas with optional spaces, e.g. "3, 7,12";
            // anything else, such as "3;7", is refused before DeleteAll sees it.
            if (!System.Text.RegularExpressions.Regex.IsMatch(cbID, @"^\s*\d+(\s*,\s*\d+)*\s*$"))
            {
                bp.PageError("错误的参数！", "javascript:history.back();", true);
                return;
            }
            PelneLor.BLL.PelneLor_IPReg _c = new PelneLor.BLL.PelneLor_IPReg();
            // Only a return value of exactly 1 counts as success.
            if (_c.DeleteAll(Request["cbID"]) == 1)
            {
                bp.PageRight("报名项删除成功！。<li><a href=\"showIPR.aspx\" class=\"reshow\">返回团购报名情况管理</a></li>", "showIPR.aspx?ProID=" + proID, true);
            }
            else
            {
                bp.PageError("错误的参数！", "javascript:history.back();", true);
            }
        }
    }
}
