/*
 * Lists order transfer records in a paged grid, or deletes records when the request posts an
 * Option and an ID. The delete path writes a short text reply and ends the response. The normal
 * path checks the viewing permission and then binds the grid on first load or when an Event
 * parameter is present. Bulk deletion splits a comma list and passes each numeric entry through
 * the single-item delete.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;

using AjaxPro;

using Shop.Web.UI;

using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;

using PowerTree;
namespace PelneLor.Web.Admin.Shop
{
    public class OrderTranManage : System.Web.UI.Page
    {
        public PageSet ps;
        protected System.Web.UI.WebControls.GridView GridView1;
        private PelneLor.BLL.OrderTransfer tranBll = new PelneLor.BLL.OrderTransfer();
        private BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            //判断如果Request有option参数，进行相应的操作，用于本页面ajax回访
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))// 判断删除
            {
                // Reached only when both Option and ID are non-blank: "del" takes one integer ID,
                // "Bedel" takes a comma-separated list, and any other option writes nothing.
                string option = Request.Form["Option"].Trim();
                if (option == "del")
                {
                    int id = Convert.ToInt32(Request.Form["ID"].Trim());
                    ItemDel(id);
                }
                else if (option == "Bedel")
                {
                    string str = Request.Form["ID"].Trim();
                    ItemListDel(str);
                }
                // Ending here keeps the page markup out of the reply, so the caller receives only
                // the delete text.
                Response.End();
            }
            else
            {
                if (!PowerTree.PowerPass.isPass("003005000", PowerTree.PowerPanel.PowerType.NotModify))
                {
                    bp = new BasePage();
                    bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
                }
                //加载默认的内容
                if (!this.IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
                {
                    invoBind();
                }
            }
        }

        private void invoBind()
        {
            int iPageId = (Request["pageIndex"] == null) ? 0 : int.Parse(Request["pageIndex"]);
            if (iPageId < 0) iPageId = 0;
            // Without an Event parameter the requested page is ignored, so a plain load always
            // starts at page 0.
            if (Request["Event"] == null || Request["Event"] == "") iPageId = 0;
            List<PelneLor.Model.OrderTransfer> lst = tranBll.GetAllList();
            if (lst != null)
            {
                GridView1.DataSource = lst;
                ps = new PageSet(lst.Count, PageSet.PageSize, iPageId);
                // Pulls an index past the end back to the last page: with PageCount 3 and a
                // requested index of 5, 3 <= 6 holds and the index becomes 2.
                if (ps.PageCount <= (iPageId + 1))
                {
                    iPageId = ps.PageCount - 1;
                }
                GridView1.PageSize = PageSet.PageSize;
                GridView1.PageIndex = iPageId;
                if (lst.Count < 1)
                {

                    GridView1.BackColor = Color.White;
                }
                //数据绑定       
                GridView1.DataBind();
            }
        }
        private void ItemDel(int id)
        {
            if (!PowerTree.PowerPass.isPass("003005003", PowerTree.PowerPanel.PowerType.DeleteModify))
            {
            }
            tranBll.Delete(id);
            Response.Write("删除成功!");
        }
        private void ItemListDel(string str)
        {
            // Entries that are not all digits, including empty ones from ",,", are skipped; each
            // deleted entry writes the success text twice, once in ItemDel and once here.
            foreach (string s in str.Split(','))
                if (isNumeric(s))
                {
                    ItemDel(Convert.ToInt32(s));
                    Response.Write("删除成功!");
                }
        }
        [AjaxPro.AjaxMethod]
        public bool isNumeric(string num)
        {
            if (num.Length == 0)
                return false;
            Regex regex = new Regex("^[0-9]+$");
            return regex.IsMatch(num);
        }
    }
}
