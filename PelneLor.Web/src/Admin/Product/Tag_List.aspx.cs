/*
 * Admin tag list, paged 20 per page through PageNavigator1. Page_Load checks read permission,
 * wires the page-change event, handles a single delete requested with act=del and ID, and binds
 * page 1 on the first load. btnOpreate_Click deletes the posted checkbox selection. The AjaxPro
 * method PropertyDel deletes comment-book entries by CF_ID rather than tags. Every delete path
 * checks the del permission separately from read.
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
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.Web.Admin.Control;
using AjaxPro;

namespace PelneLor.Web.Admin.Product
{
    public partial class Tag_List : System.Web.UI.Page
    {
        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        /// <summary>
        /// Tag business object; btnOpreate_Click declares a local of the same name that shadows it.
        /// </summary>
        PelneLor_Tag BLL = new PelneLor_Tag();
        public PageSet ps;
        protected void Page_Load(object sender, EventArgs e)
        {
            //权限检查
            if (!PowerTree.PowerPass.isPass("013005001", PowerTree.PowerPanel.PowerType.read))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            // Attached on every request, because event subscriptions are not kept between
            // requests; without it a page change on postback would not rebind.
            PageNavigator1.OnPageChange += new PageChangeHandler(PageNavigator1_PageChange);

            // Request[] searches the query string, form, cookies and server variables, so a plain
            // link can trigger this delete. A missing del permission returns before the list is
            // bound.
            if (Request["act"] == "del" && !string.IsNullOrEmpty(Request["ID"]))
            {
                if (!PowerTree.PowerPass.isPass("013005003", PowerTree.PowerPanel.PowerType.del))
                {
                    bp.PageError("对不起，你没有删除的权限！", "?");
                    return;
                }
                try
                {
                    // A non-numeric ID makes Convert.ToInt32 throw, which lands in the failure
                    // message.
                    BLL.Delete(Convert.ToInt32(Request["ID"]));
                    alert.showAndGo("标签删除成功！", "?");
                }
                catch
                {
                    alert.showAndGo("对不起，标签删除失败，请重试！", "?");
                }
            }


            if (!IsPostBack)
            {
                // Page indexes here start at 1; later pages are bound only through the page-change
                // handler.
                StartLoad(1);
            }

        }

        protected void PageNavigator1_PageChange(object sender, int PageIndex)
        {
            StartLoad(PageIndex);
        }

        protected void StartLoad(int PageIndex)
        {
            int NFinds;
            int NPageCount;
            // The empty filter selects all tags. GetList fills the total record count and page
            // count through out parameters, and those feed the navigator.
            List<PelneLor.Model.PelneLor_Tag> List = BLL.GetList("", PageIndex, 20, out NFinds, out NPageCount);
            PageNavigator1.PageCount = NPageCount;
            PageNavigator1.PageIndex = PageIndex;
            PageNavigator1.RecordCount = NFinds;
            Questionlists.DataSource = List;

            Questionlists.DataBind();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (!(e.Row.DataItem is PelneLor.Model.PelneLor_CommentBook)) return;
            PelneLor.Model.PelneLor_CommentBook DataRow = e.Row.DataItem as PelneLor.Model.PelneLor_CommentBook;
            if (DataRow != null)
            {

            }
        }

        /// <summary>
        /// 根据ID删除评论项
        /// </summary>
        /// <param name="Prop_ID"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethod]
        public string PropertyDel(int Prop_ID)
        {
            // Returns an empty string on success and a message when the del permission is missing.
            if (!PowerTree.PowerPass.isPass("013005003", PowerTree.PowerPanel.PowerType.del))
                return "对不起，你没有删除的权限！";
            PelneLor.BLL.PelneLor_CommentBook bll = new PelneLor.BLL.PelneLor_CommentBook();
            PelneLor.Model.PelneLor_CommentBook model = new PelneLor.Model.PelneLor_CommentBook();
            model.CF_ID = Prop_ID;
            bll.Delete(model);
            return string.Empty;
        }

        /// <summary>
        /// 得到商品名称
        /// </summary>
        /// <param name="pro_ID"></param>
        /// <returns></returns>
        public string pro_Name(int pro_ID)
        {
            // Any exception, including a product that is not found, yields the error text instead
            // of the link. The link opens the product page in a new window.
            try
            {
                PelneLor.BLL.Product bll = new PelneLor.BLL.Product();
                PelneLor.Model.Product mod = bll.GetIdModel(pro_ID);

                return "<a href=\"../../ProductContent.aspx?ID=" + pro_ID + "\" title=\"查看该商品\" target=\"_blank\">" + mod.Pro_Name + "</a>";
            }
            catch
            {
                return "查询相关商品出错！";
            }
        }

        protected void btnOpreate_Click(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("013005003", PowerTree.PowerPanel.PowerType.del))
            {
                bp.PageError("对不起，你没有删除的权限！", "javascript:history.back();", true);
                return;
            }
            // Checkboxes that share the name cbID post as one value, joined by commas when several
            // are checked.
            string cbID = Request["cbID"];
            if (cbID == null || cbID.Trim().Length == 0)
            {
                bp.PageError("请选择数据项！", "javascript:history.back();", true);
                return;
            }


            PelneLor.BLL.PelneLor_Tag BLL = new PelneLor.BLL.PelneLor_Tag();
            // Only a return of exactly 1 from DeleteAll counts as success; anything else shows the
            // bad-parameter message.
            if (BLL.DeleteAll(Request["cbID"]) == 1)
            {
                bp.PageRight("标签删除成功！。<li><a href=\"Tag_List.aspx\" class=\"reshow\">返回标签管理</a></li>", "Tag_List.aspx", true);
            }
            else
            {
                bp.PageError("错误的参数！", "javascript:history.back();", true);
            }
        }

        /// <summary>
        /// 获取权限
        /// </summary>
        /// <param name="powertype"></param>
        /// <returns></returns>
        public string GetPowerStr(string powertype)
        {
            // Returns "t" or "f" for "del" depending on the delete permission, and an empty string
            // for any other type.
            string power = "";
            switch (powertype)
            {
                case "del":
                    if (!PowerTree.PowerPass.isPass("013005003", PowerTree.PowerPanel.PowerType.del))
                        power = "f";
                    else power = "t";
                    break;
                default:
                    break;
            }
            return power;
        }
    }
}
