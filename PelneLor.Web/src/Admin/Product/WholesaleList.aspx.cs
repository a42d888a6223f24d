/*
 * Lists wholesale entries in a GridView paged in memory: GetAll loads every record, PageSet
 * derives the page count, and the grid shows the page named by pageIndex. Each data row's product
 * column is replaced with a product name looked up by WS_ProID. AjaxPro methods delete one ID or a
 * comma-separated list, and each ID is gated by the del permission.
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
using PelneLor.Common;
using System.Text.RegularExpressions;

namespace PelneLor.Web.Admin.Product
{
    public partial class WholesaleList : System.Web.UI.Page
    {
        PelneLor.BLL.Wholesale bll = new PelneLor.BLL.Wholesale();
        /// <summary>
        /// Created only when the read check fails.
        /// </summary>
        global::Shop.Web.UI.BasePage bp = null;
        /// <summary>
        /// Rebuilt by each Bind call from the record count and current page.
        /// </summary>
        public PageSet ps;
        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(WholesaleList));

            if (!PowerTree.PowerPass.isPass("002004000", PowerTree.PowerPanel.PowerType.read))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }

            // Binds on the first load and on any request that carries a non-empty Event parameter,
            // postback or not.
            if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                Bind();
            }
        }

        private void Bind()
        {
            // pageIndex starts at 0. int.Parse throws on non-numeric text, and negative values are
            // clamped to 0.
            int nowPage = (Request["pageIndex"] == null) ? 0 : int.Parse(Request["pageIndex"]);
            if (nowPage < 0)
            {
                nowPage = 0;
            }

            // Without an Event parameter the page resets to 0, so pageIndex alone is ignored.
            if (Request["Event"] == null || Request["Event"] == "")
            {
                nowPage = 0;
            }

            List<PelneLor.Model.Wholesale> list = new List<PelneLor.Model.Wholesale>();
            list = bll.GetAll();
            Wholesale_GV.DataSource = list;


            ps = new PageSet(list.Count, PageSet.PageSize, nowPage);
            //判断是否是最后一页:
            if (ps.PageCount <= (nowPage + 1))
            {
                nowPage = ps.PageCount - 1;
            }

            // The full list is bound, and the GridView's own paging picks out the rows of the
            // chosen page.
            Wholesale_GV.PageSize = PageSet.PageSize;
            Wholesale_GV.PageIndex = nowPage;

            if (list.Count < 1)
                Wholesale_GV.BackColor = System.Drawing.Color.White;

            Wholesale_GV.DataBind();
        }

        /// <summary>
        /// 绑定商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Wholesale_GV_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and footer rows carry no Wholesale item, so only data rows are filled, each
            // with its own product query.
            if (!(e.Row.DataItem is PelneLor.Model.Wholesale)) return;
            PelneLor.Model.Wholesale DataRow = e.Row.DataItem as PelneLor.Model.Wholesale;
            if (DataRow != null)
            {
                e.Row.Cells[1].Text = ProductName(Convert.ToInt32(DataRow.WS_ProID));
            }
        }

        /// <summary>
        /// 通过商品ID得到商品名称
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        protected string ProductName(int id)
        {
            // Returns an empty string when no product has that ID.
            PelneLor.BLL.Product bll = new PelneLor.BLL.Product();
            List<PelneLor.Model.Product> list = bll.GetId(id);
            if (list.Count > 0)
            {
                return list[0].Pro_Name.ToString();
            }
            else return string.Empty;
        }

        /// <summary>
        /// 根据ID删除批发信息
        /// </summary>
        /// <param name="id"></param>
        [AjaxPro.AjaxMethod]
        public void ItemDel(int id)
        {
            // Without the del permission the call does nothing and the client gets no sign of it.
            if (PowerTree.PowerPass.isPass("002004003", PowerTree.PowerPanel.PowerType.del))
            {
                bll.Delete(id);
            }
        }

        /// <summary>
        /// 根据ID集合删除批发信息
        /// </summary>
        /// <param name="str"></param>
        [AjaxPro.AjaxMethod]
        public void ItemListDel(string str)
        {
            // Pieces that are not digits are skipped, so "3,x,7," deletes 3 and 7. Each ID is
            // permission-checked inside ItemDel.
            string[] idlist = str.Split(',');
            for (int i = 0; i < idlist.Length; i++)
            {
                if (isNumeric(idlist[i])) ItemDel(Convert.ToInt32(idlist[i]));
            }
        }


        /// <summary>
        /// Accepts ASCII digits only, so "-5", "3.0" and " 7" fail. A digit string too large for an
        /// int, such as "99999999999", still passes here and then makes Convert.ToInt32 in
        /// ItemListDel throw OverflowException.
        /// </summary>
        [AjaxPro.AjaxMethod]
        /// <summary>
        /// 判断字符串是否为0-9的整数
        /// </summary>
        public bool isNumeric(string num)
        {
            if (num.Length == 0)
            {
                return false;
            }
            else
            {
                Regex regex = new Regex(@"^[0-9]+$");
                return regex.IsMatch(num);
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
                    if (!PowerTree.PowerPass.isPass("002004003", PowerTree.PowerPanel.PowerType.del))
                        power = "f";
                    else power = "t";
                    break;
                default:
                    break;
            }
            return power;
        }

        /// <summary>
        /// 返回启用状态
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string blStr(object obj)
        {
            // Returns an empty string for null, "是" for a value above 0 (true converts to 1) and
            // "否" for 0 or below.
            string Result = string.Empty;
            if (obj != null)
            {
                int State = Convert.ToInt32(obj);
                if (State > 0) Result = "是";
                else Result = "否";
            }
            return Result;
        }
    }
}
