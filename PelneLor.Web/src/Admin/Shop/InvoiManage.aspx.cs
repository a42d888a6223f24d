/*
 * Admin list of invoice items with single, comma-list and checkbox deletion. The whole item list
 * is bound to GridView1, and the grid shows one page of it. The page index is taken from the
 * request only when an Event value is present. ItemDel, ItemListDel and isNumeric are callable
 * from client script through AjaxPro, while Button1_Click deletes checked rows on a normal
 * postback and then rebinds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text.RegularExpressions;
using AjaxPro;
using Shop.Web.UI;
using PowerTree;

namespace PelneLor.Web.Admin.Shop
{
    public class InvoiManage : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.GridView GridView1;
        protected System.Web.UI.WebControls.Button Button1;

        private PelneLor.BLL.InvoiceItem invoBll = new PelneLor.BLL.InvoiceItem();
        public PelneLor.Common.PageSet ps;
        BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers this type with AjaxPro so that the AjaxMethod members can be called from
            // script on the page.
            Utility.RegisterTypeForAjax(typeof(InvoiManage));     
            if (!PowerPass.isPass("003003000", PowerPanel.PowerType.查看))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            // Binding also runs on a postback that carries a non-empty Event value, the only case
            // in which invoBind keeps the requested pageIndex.
            if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                invoBind();
            }
        }
        private void invoBind()
        {
            // A missing pageIndex means 0 and a negative one is raised to 0; without an Event
            // value any requested index is reset to 0.
            int pageIndex=Request["pageIndex"]==null?0:int.Parse(Request["pageIndex"]);
            if(pageIndex<0){pageIndex=0;}
            if (Request["Event"] == null || Request["Event"] == "") {
                pageIndex = 0; 
            }
            List<PelneLor.Model.InvoiceItem> invoList = invoBll.GetAllList();
            if (invoList != null)
            {
                GridView1.DataSource = invoList;
                // PageSet is built from the item count, the shared page size and the index.
                ps=new PelneLor.Common.PageSet(invoList.Count,PelneLor.Common.PageSet.PageSize,pageIndex);
                // Clamps an index past the end to the last page: with 3 pages, a requested index
                // of 5 becomes 2. An index already on the last page also enters here and stays the
                // same.
                if (ps.PageCount <= pageIndex + 1) { pageIndex = ps.PageCount - 1; }
                GridView1.PageSize = PelneLor.Common.PageSet.PageSize;
                GridView1.PageIndex = pageIndex;
                // An empty list gets a white grid background.
                if (invoList.Count < 1)
                {
                    GridView1.BackColor = System.Drawing.Color.White;
                }
                GridView1.DataBind();
            }
        }

        // 根据UserName得到userReal,返回UserReal
        public string getUserReal(object userName)
        {
            string userReal = "";
            // A null name returns an empty string without a database call.
            if (userName == null) return userReal;
            PelneLor.BLL.UserCommon userCommon = new PelneLor.BLL.UserCommon();
            System.Data.SqlClient.SqlDataReader dr = userCommon.GetRealName(userName.ToString());
            try
            {
                // Only the first row is read; when there is no row, the empty string is returned.
                // The finally block closes the reader even if reading fails.
                if (dr.Read())
                {
                    userReal = dr["cTrueName"].ToString();
                }
            }
            finally
            {
                dr.Close();
                dr.Dispose();
            }
            return userReal;
        }
        // 删除项目后台方法
        [AjaxMethod]
        public void ItemDel(int id)
        {
            // The delete right is checked for each id, so ItemListDel checks it once per item.
            if (!PowerPass.isPass("003003003", PowerPanel.PowerType.删除))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有删除发票明细的权限！", "../index.aspx");
            }
            invoBll.Delete(id);
        }
        // 批量删除项目后台方法
        [AjaxMethod]
        public void ItemListDel(string str)
        {
            // Entries that are not all digits are skipped: "3,x,7," deletes 3 and 7, and the empty
            // entry after the last comma fails isNumeric.
            foreach (string s in str.Split(','))
                if (isNumeric(s)) ItemDel(System.Convert.ToInt32(s));
        }
        [AjaxMethod]
        public bool isNumeric(string num)
        {
            // Only ASCII digit strings pass, so "-1" and "1.5" fail, and an empty string fails
            // before the regex. A digit string too large for an int passes here but makes
            // Convert.ToInt32 in ItemListDel throw an OverflowException.
            if (num.Length == 0)
            {
                return false;
            }
            else
            {
                Regex reg = new Regex("^[0-9]+$");
                return reg.IsMatch(num);
            }
        }
        //批量删除
        protected void Button1_Click(object sender, EventArgs e)
        {
            CheckBox cbk;
            string ID;
            // Only the rows on the current grid page are walked, and each row's DataKeys entry at
            // the same index gives its id.
            int count = GridView1.Rows.Count;
            try
            {
                for (int i = 0; i < count; i++)
                {
                    cbk = (CheckBox)GridView1.Rows[i].FindControl("chkItem");
                    if (cbk.Checked)
                    {
                        ID = GridView1.DataKeys[i].Value.ToString();
                        invoBll.Delete(System.Convert.ToInt32(ID));
                    }
                }
                invoBind();
            }
            catch (System.Exception ex)
            {
                // Any failure writes the exception text to the response and ends it.
                Response.Write(ex.ToString());
                Response.End();
            }
        }

        /// <summary>
        /// For "del" returns "t" or "f" depending on the delete right; any other value returns an
        /// empty string.
        /// </summary>
        public string GetPowerStr(string powertype)
        {
            string strPower = "";
            switch (powertype)
            {
                case "del" :
                    strPower = PowerTree.PowerPass.isPass("003003003", PowerTree.PowerPanel.PowerType.删除) ? "t" : "f";
                    break;
            }
            return strPower;
        }
    }
}
