/*
 * Shows the express company records from bll.GetList() in a paged GridView and lets the client
 * delete them through AjaxPro calls. Page_Load first checks the visit permission. It then calls
 * Bind on the first load, and on any postback that carries a non-empty Event value, so a paging
 * request refreshes the grid. ItemListDel splits a comma-separated id string and sends each
 * numeric piece through ItemDel, which checks the delete permission on every call. blStr and
 * GetPowerStr are small string helpers for display and permission flags.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Common;
using System.Text.RegularExpressions;
using PowerTree;
using PowerTree.PowerPanel;
using Shop.Web.UI;

namespace PelneLor.Web.Admin.Product
{
    public partial class ExpressList : System.Web.UI.Page
    {
        /// <summary>
        /// One business object serves this request, both for binding in Bind and for deletes in
        /// ItemDel.
        /// </summary>
        BLL.Express bll = new BLL.Express();
        private BasePage bp = null;
        /// <summary>
        /// Holds the paging state computed in Bind; it stays null on requests where Bind does not
        /// run.
        /// </summary>
        public PageSet ps;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers this type with AjaxPro so the members marked [AjaxPro.AjaxMethod] below
            // can be called from client script.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(ExpressList));
            if (!PowerPass.isPass("005002000", PowerType.Visit))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }

            // A plain postback without Event does not rebind. An Event value forces a rebind even
            // on postbacks.
            if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                Bind();
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        void Bind()
        {
            // int.Parse throws when pageIndex is present but not numeric, for example "abc".
            // Negative values are clamped to 0 just below.
            int pindex = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (pindex < 0)
            {
                pindex = 0;
            }
            // The requested page is honoured only together with Event. Without it the grid always
            // opens on the first page, for example pageIndex=3 without Event gives page 0.
            if (Request["Event"] == null || Request["Event"] == "")
            {
                pindex = 0;
            }
            List<PelneLor.Model.Express> listBind = bll.GetList();
            GridView1.DataSource = listBind;

            ps = new PageSet(listBind.Count, PageSet.PageSize, pindex);
            // Pulls the index back when it reaches or passes the last page. For example, with
            // PageCount 3 a request for page 5 becomes 2. A request for page 2 also enters this
            // branch but keeps the value 2.
            if (ps.PageCount <= pindex + 1)
                pindex = ps.PageCount - 1;
            GridView1.PageSize = PageSet.PageSize;
            GridView1.PageIndex = pindex;
            if (listBind.Count < 1)
            {
                // When the list is empty, the grid background is set to white.
                GridView1.BackColor = System.Drawing.Color.White;
            }
            GridView1.DataBind();
        }

        /// <summary>
        /// 单个物流公司删除
        /// </summary>
        /// <param name="id"></param>
        [AjaxPro.AjaxMethod]
        public void ItemDel(int id)
        {
            // Without the delete permission the call returns quietly and deletes nothing, so the
            // client gets no signal that it was refused.
            if (!PowerPass.isPass("005002003", PowerType.Delete))
            {
                return;
            }
            else
            {
                bll.Delete(id);
            }
        }

        /// <summary>
        /// 单个物流公司删除
        /// </summary>
        /// <param name="str"></param>
        [AjaxPro.AjaxMethod]
        public void ItemListDel(string str)
        {
            // Pieces that fail isNumeric are skipped, such as the empty piece from a doubled or
            // trailing comma. For example, "3,,x,7" deletes only 3 and 7. Each id goes through
            // ItemDel, so the permission check repeats for every id.
            foreach (string id in str.Split(','))
                if (isNumeric(id)) ItemDel(Convert.ToInt32(id));
        }

        /// <summary>
        /// 判断是否是数字
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethod]
        public  bool isNumeric(string num)
        {
            // An empty string is rejected before the regex. The regex accepts only ASCII digits,
            // so "-1" or " 5" return false.
            if (num.Length == 0)
            {
                return false;
            }
            Regex reg1 = new Regex(@"^[0-9]+$");
            return reg1.IsMatch(num);
        }

        /// <summary>
        /// Maps a numeric value to a yes/no label for display: 1 gives "是", while 0 or a negative
        /// gives "否". A null returns an empty string.
        /// </summary>
        public string blStr(object obj)
        {
            string EM = string.Empty;
            if (obj != null)
            {
                int IntEM = Convert.ToInt32(obj);
                if (IntEM > 0)
                    EM = "是";
                else
                     EM="否";
            }
            return EM;
        }

        public string GetPowerStr(string powertype)
        {
            string val_str = "";

            // Only "del" is recognised, giving "t" or "f" by the delete permission. Any other
            // value returns an empty string.
            switch (powertype)
            {
                case "del":
                    val_str = PowerPass.isPass("005002003", PowerType.Delete) ? "t" : "f";
                    break;
            }
            return val_str;
        }
    }
}
