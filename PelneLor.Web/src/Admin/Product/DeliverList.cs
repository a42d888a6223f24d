/*
 * Admin page that lists delivery records in GridView1. A first load, or any request carrying a
 * non-empty Event parameter, binds the full list. Button2_Click instead rebinds with a filter
 * built from the name box, the user-name box or the type drop-down. Both paths read pageIndex from
 * the request, drop it to 0 when it is negative or when no Event is given, and clamp it to the
 * last page that PageSet reports. Row deletion goes through AjaxPro methods that check the delete
 * permission for each id, and the remaining public helpers turn raw column values into display
 * text for the grid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using Shop.Web.UI;
using PelneLor.BLL;
using PelneLor.Common;
using PowerTree;
using AjaxPro;

namespace PelneLor.Web.Admin.Product
{
    /// <summary>
    /// 【功能模块】【发货单信息列表主页】
    /// </summary>
    public class DeliverList : System.Web.UI.Page
    {
        protected TextBox TextBox3;
        protected TextBox TextBox4;
        protected DropDownList DropDownList1;
        protected Button Button2;
        protected GridView GridView1;

        /// <summary>
        /// Paging state of the most recent bind, rebuilt from the row count, PageSet.PageSize and
        /// the requested page every time the grid is bound.
        /// </summary>
        public PageSet ps;

        ///<summary>发货单信息业务逻辑层工厂</summary>
        PelneLor_Deliver bll = new PelneLor_Deliver();

        BasePage bp = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            bp = new BasePage();
            // The view-permission check runs on every request, postbacks included, before any data
            // is bound.
            if (!PowerPass.isPass("005001000", PowerPanel.PowerType.see))
            {
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            // Registration runs on every request so the page's client script can call the
            // AjaxMethod members ItemDel, ItemListDel and isNumeric.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(DeliverList));

            // A postback without Event is left alone so Button2_Click can bind its own filtered
            // result; a request with Event rebinds the full, unfiltered list even on postback.
            if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                Bind();
            }
        }

        ///  <summary>
        ///  绑定数据
        ///  </summary>
        private void Bind()
        {
            // int.Parse throws if pageIndex is present but not an integer.
            int pageIndex = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (pageIndex < 0)
            {
                pageIndex = 0;
            }
            // Without an Event parameter the list always opens on the first page, whatever
            // pageIndex says.
            if (Request["Event"] == null || Request["Event"] == "")
            {
                pageIndex = 0;
            }
            // An empty condition string is passed to GetAllList to get the unfiltered list.
            string Commond = string.Format("");
            DataSet ds = bll.GetAllList(Commond);
            this.GridView1.DataSource = ds;

            ps = new PageSet(ds.Tables[0].Rows.Count, PageSet.PageSize, pageIndex);
            // Clamps to the last page: with PageCount 3 and pageIndex 5, 3 <= 6 so pageIndex
            // becomes 2, while pageIndex 1 gives 3 <= 2 false and stays 1.
            if (ps.PageCount <= (pageIndex + 1))
            {
                pageIndex = ps.PageCount - 1;
            }
            GridView1.PageSize = PageSet.PageSize;
            GridView1.PageIndex = pageIndex;
            if (ds.Tables[0].Rows.Count < 1)
            {
                GridView1.BackColor = System.Drawing.Color.White;
            }
            GridView1.DataBind();
        }


        //删
        [AjaxMethod()]
        public void ItemDel(int id)
        {
            // Without the delete permission the call returns silently, so the client gets the same
            // void result whether or not the row was deleted.
            if (!PowerPass.isPass("005001003", PowerPanel.PowerType.del))
            {
                return;
            }
            bll.Delete(id);

        }


        [AjaxMethod()]
        public void ItemListDel(string str)
        {
            // Takes a comma-separated id list such as "4,7,x,": only all-digit pieces reach
            // ItemDel, so x and the trailing empty piece are skipped. Each id then passes through
            // the delete-permission check again.
            string[] strlist = str.Split(',');
            for (int i = 0; i < strlist.Length; i++)
            {
                if (isNumeric(strlist[i]))
                    ItemDel(Convert.ToInt32(strlist[i]));
            }
        }
        #region 判断一个字符串是否为合法数字(指示小数点)
        /// <summary>  
        /// 判断一个字符串是否为合法数字(指示小数点)  
        /// </summary>  
        /// <param name="num">数字</param>  
        /// <returns>合法 返回true,不合法返回false</returns>  
        [AjaxMethod()]
        public bool isNumeric(string num)
        {
            // Only unsigned whole numbers match: "12" passes, while "1.5", "-3" and " 12" fail.
            if (num.Length == 0)
            {
                return false;
            }

            Regex reg1 = new Regex(@"^[0-9]+$");
            return reg1.IsMatch(num);
        }
        #endregion

        /// <summary>
        /// Null yields an empty string; otherwise any value above zero gives 是 and zero or a
        /// negative gives 否, so 1 gives 是 and 0 gives 否.
        /// </summary>
        public string blStr(object obj)
        {
            string result = string.Empty;

            if (obj != null)
            {
                int objNum = Convert.ToInt32(obj);
                if (objNum > 0)
                    result = "是";
                else
                    result = "否";
            }
            return result;
        }
        /// <summary>
        /// Resolves a user id to its user name. A non-numeric id, or any exception thrown by the
        /// lookup, leaves the result empty instead of failing the grid bind.
        /// </summary>
        public string yfm(string str)
        {
            PelneLor.BLL.UserCommon bll = new PelneLor.BLL.UserCommon();
            string strname = "";
            try
            {
                strname = bll.GetId(Convert.ToInt32(str)).UserName;
            }
            catch
            {
                
             }
            return  strname;
         }
        /// <summary>
        /// Only the exact string "0" maps to 管理员; every other value, null included, maps to 会员.
        /// </summary>
        public string yfhy(string str)
        {
            string strname = "";
            if (str == "0")
            {
                strname = "管理员";
            }
            else
            {
                strname = "会员";
            }
            return strname;
        }

        /// <summary>
        /// For "del" this returns "t" or "f" from the same permission code that ItemDel checks; any
        /// other type gives an empty string.
        /// </summary>
        public string GetPowerStr(string powertype)
        {
            string power = "";
            switch (powertype)
            {
                case "del": power = PowerTree.PowerPass.isPass("005001003", PowerTree.PowerPanel.PowerType.del) ? "t" : "f"; break;
            }
            return power;
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Page-index handling repeats Bind: a negative value, or a request without Event,
            // starts at page 0.
            int pageIndex = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (pageIndex < 0)
            {
                pageIndex = 0;
            }
            if (Request["Event"] == null || Request["Event"] == "")
            {
                pageIndex = 0;
            }
            string Commond;
            DataSet ds;
            //按发货单名称查询
            if (TextBox3.Text != string.Empty && TextBox4.Text == "" && DropDownList1.SelectedValue == "-1")
            {
                // Single quotes are doubled so the typed text stays inside the SQL string literal
                // of the LIKE pattern. The four branches are mutually exclusive, and a combination
                // such as a name plus a user name matches none, so the grid is not rebound.
                Commond = " D_Name like '%" + TextBox3.Text.Replace("'", "''") + "%'";
                ds = bll.GetAllList(Commond);
                this.GridView1.DataSource = ds;

                ps = new PageSet(ds.Tables[0].Rows.Count, PageSet.PageSize, pageIndex);
                if (ps.PageCount <= (pageIndex + 1))
                {
                    pageIndex = ps.PageCount - 1;
                }
                GridView1.PageSize = PageSet.PageSize;
                GridView1.PageIndex = pageIndex;
                if (ds.Tables[0].Rows.Count < 1)
                {
                    GridView1.BackColor = System.Drawing.Color.White;
                }
                GridView1.DataBind();
            }
            //按发货用户的用户名查找：先按用户名查出用户,再查出发货用户为该用户的发货单
            if (TextBox3.Text == string.Empty && TextBox4.Text != "" && DropDownList1.SelectedValue == "-1")
            {
                // A user-name box holding only spaces still selects this branch, and the lookup
                // then uses the trimmed, empty name; when several users match, only the first UID
                // is used.
                PelneLor.BLL.UserCommon user_bll = new PelneLor.BLL.UserCommon();

                System.Collections.Generic.List<PelneLor.Model.UserCommon> ulist = user_bll.GetListByColumn("UserName", TextBox4.Text.Trim());
                string userid = "";
                //如果用户名查不到相应的用户，则设置UID为999999999
                if (ulist.Count == 0)
                {
                    userid = "999999999";
                }
                else
                {
                    userid = ulist[0].UID.ToString();
                }
                
                // The UID, or the substitute value when no user matched, becomes a PutoutID
                // equality condition, so a missing user never falls back to the full list.
                Commond = " PutoutID = " + userid;
                ds = bll.GetAllList(Commond);
                this.GridView1.DataSource = ds;

                ps = new PageSet(ds.Tables[0].Rows.Count, PageSet.PageSize, pageIndex);
                if (ps.PageCount <= (pageIndex + 1))
                {
                    pageIndex = ps.PageCount - 1;
                }
                GridView1.PageSize = PageSet.PageSize;
                GridView1.PageIndex = pageIndex;
                if (ds.Tables[0].Rows.Count < 1)
                {
                    GridView1.BackColor = System.Drawing.Color.White;
                }
                GridView1.DataBind();
            }

            if (TextBox3.Text == string.Empty && TextBox4.Text == string.Empty && DropDownList1.SelectedValue != "-1")
            {
                // The value -1 means no type filter; any other drop-down value becomes a
                // PutoutTyID equality condition.
                Commond = " PutoutTyID = " + DropDownList1.SelectedValue.ToString();
                ds = bll.GetAllList(Commond);
                this.GridView1.DataSource = ds;

                ps = new PageSet(ds.Tables[0].Rows.Count, PageSet.PageSize, pageIndex);
                if (ps.PageCount <= (pageIndex + 1))
                {
                    pageIndex = ps.PageCount - 1;
                }
                GridView1.PageSize = PageSet.PageSize;
                GridView1.PageIndex = pageIndex;
                if (ds.Tables[0].Rows.Count < 1)
                {
                    GridView1.BackColor = System.Drawing.Color.White;
                }
                GridView1.DataBind();
            }
            //按发货单信息查询全部列表
            if (TextBox3.Text == string.Empty && TextBox4.Text == string.Empty && DropDownList1.SelectedValue == "-1")
            {
                Commond = string.Format("");
                ds = bll.GetAllList(Commond);
                this.GridView1.DataSource = ds;

                ps = new PageSet(ds.Tables[0].Rows.Count, PageSet.PageSize, pageIndex);
                if (ps.PageCount <= (pageIndex + 1))
                {
                    pageIndex = ps.PageCount - 1;
                }
                GridView1.PageSize = PageSet.PageSize;
                GridView1.PageIndex = pageIndex;
                if (ds.Tables[0].Rows.Count < 1)
                {
                    GridView1.BackColor = System.Drawing.Color.White;
                }
                GridView1.DataBind();
            }

        }
    }
}
