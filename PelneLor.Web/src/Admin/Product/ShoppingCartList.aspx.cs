/*
 * Lists shopping carts for admins. Page_Load checks the view permission, then BindData loads all
 * carts and optionally narrows them by the Ty query value before the GridView pages them. On first
 * load, a Del query value bulk-deletes carts by activity period and then binds again. The row
 * binder links each user name to its cart page and fills the item count and total price. Both of
 * those make a fresh query per row.
 */
using System;
using System.Collections.Generic;
using PowerTree;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;
using System.Web.UI.WebControls;
namespace PelneLor.Web.Admin.Product
{
    public class ShoppingCartList : System.Web.UI.Page
    {
        public PageSet ps;
        protected GridView dgTBShoppCart;
        global::Shop.Web.UI.BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(ShoppingCartList));
            if (!PowerPass.isPass("004000000", PowerPanel.PowerType.View))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            // && binds tighter than ||, so this binds on first load or whenever a non-empty Event
            // parameter is present.
            if (!IsPostBack || Request["Event"] != null && Request["Event"] != "")
            {
                BindData();                 //绑定数据
            }
            #region
            // BindData has already run above, so after the delete it is called again to show the
            // remaining carts.
            if (!IsPostBack && Request.QueryString["Del"] != null)
            {  //删除购物车信息
                PelneLor.BLL.ShoppingCart ShoppingCart = new PelneLor.BLL.ShoppingCart();
                {
                    string PelneLorType = Request.QueryString["Del"];
                    if (!PowerPass.isPass("004000003", PowerPanel.PowerType.Delete))
                    {
                        bp = new global::Shop.Web.UI.BasePage();
                        bp.PageError("对不起，你没有清除购物车的权限！", "../index.aspx");
                    }
                    // Del codes: "3" deletes carts active today, "1" this month, "2" this week,
                    // and "4" every cart with a non-null UniqueID. Other values delete nothing.
                    // These codes differ from Ty's, where "1" means day and "2" means month.
                    // datediff(...)=0 matches the same calendar day, week or month as the
                    // database's current date, not a rolling window.
                    if (PelneLorType != String.Empty) {
                        switch (PelneLorType)
                        {
                            case "3":
                                ShoppingCart.Delete("datediff(day,LastActivityDate,getDate())=0");
                                break;
                            case "1":
                                ShoppingCart.Delete("datediff(month,LastActivityDate,getDate())=0");
                                break;
                            case "2":
                                ShoppingCart.Delete("datediff(week,LastActivityDate,getDate())=0");
                                break;
                            case "4":
                                ShoppingCart.Delete("UniqueID is not null");
                                break;
                        }
                    }
                    BindData();
                }
            }
            #endregion
        }

        private void BindData()
        { 
            // The index is zero-based to match GridView.PageIndex. A missing value gives 0, and
            // non-numeric text makes int.Parse throw.
            int pageIndex = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (pageIndex < 0) { pageIndex = 0; }
            if (Request["Event"] == null || Request["Event"] == "") { pageIndex = 0; }
            PelneLor.BLL.ShoppingCart ShoppingCart = new PelneLor.BLL.ShoppingCart(); 
            // The full list is the default, and it is replaced only when Ty is "1" to "4".
            List<PelneLor.Model.ShoppingCart> BLL = ShoppingCart.GetAllProfile();
            string PelneLorType = Request.QueryString["Ty"];
            // A missing Ty is null, which passes this test, matches no case and keeps the full
            // list.
            if (PelneLorType != String.Empty) {
                switch (PelneLorType)
                {

                    case "1":
                        BLL = ShoppingCart.GetListByColumnProfilebay("datediff(day,LastActivityDate,getDate())=0");
                        break;

                    case "2":
                        BLL = ShoppingCart.GetListByColumnProfilebay("datediff(month,LastActivityDate,getDate())=0");
                        break;
                    case "3":
                        BLL = ShoppingCart.GetListByColumnProfilebay("datediff(week,LastActivityDate,getDate())=0");
                        break;
                    case "4":
                        BLL = ShoppingCart.GetListByColumnProfileMember();
                        break;
                }
            }          
                dgTBShoppCart.DataSource = BLL;
   
                // An index at or past the last page is pulled back to the last one. For example,
                // with 3 pages reported, index 5 becomes 2.
                ps = new PageSet(BLL.Count, PageSet.PageSize, pageIndex);
                if (ps.PageCount <= (pageIndex + 1))
                {
                    pageIndex = ps.PageCount - 1;
                }
                dgTBShoppCart.PageSize = PageSet.PageSize;
                dgTBShoppCart.PageIndex = pageIndex;
                if (BLL.Count < 1)
                {
                    dgTBShoppCart.BackColor = System.Drawing.Color.White;
                }
             dgTBShoppCart.DataBind();
        }
        //DataGrid绑定数据
        protected void dgTBShoppCart_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.DataItem is PelneLor.Model.ShoppingCart)
            {
                PelneLor.Model.ShoppingCart model = e.Row.DataItem as PelneLor.Model.ShoppingCart;
                if (model != null)
                {
                    // Only the user name is HTML-encoded; UniqueID is an int placed into the
                    // link's query.
                    e.Row.Cells[0].Text = "<a href='ShoppingCartContent.aspx?id=" + model.UniqueID + "'>" + Server.HtmlEncode(model.Username) + "</a>";
                    e.Row.Cells[2].Text = ProductCount(model.UniqueID);
                    // A total of "0" shows as an empty cell. A non-zero total is computed twice,
                    // so two queries run.
                    e.Row.Cells[3].Text = ProductTotalPrice(model.UniqueID) != "0" ? ProductTotalPrice(model.UniqueID) : "";
                }
            }
        }
                protected string ProductCount(int id)
        {
            string count = "";
            PelneLor.BLL.ShoppingCart ShoppingCart = new PelneLor.BLL.ShoppingCart();
            // Counts cart rows with this UniqueID, not summed quantities. Zero rows give an empty
            // string instead of "0".
            List<PelneLor.Model.ShoppingCart> list = ShoppingCart.GetListByColumnCart("UniqueID",id);
           if (list.Count > 0)
                {           
                    count = list.Count.ToString();
                }
            return count.ToString();
        }
        //计算购物车商品总价
        protected string ProductTotalPrice(int id)
        {

            decimal totalProices = 0;
            PelneLor.BLL.ShoppingCart ShoppingCart = new PelneLor.BLL.ShoppingCart();
            List<PelneLor.Model.ShoppingCart> list = ShoppingCart.GetListByColumnCart("UniqueID", id);
            if (list.Count > 0)
            {
                foreach (PelneLor.Model.ShoppingCart li in list)
                {
                    // For example, a price of 12.5 with quantity 2 plus a price of 3 with quantity
                    // 1 adds 25 and 3 for 28. An empty list leaves 0, whose string "0" the row
                    // binder hides.
                    totalProices += Convert.ToDecimal(li.Price) * Convert.ToInt32(li.Quantity);
                }
            }
            return totalProices.ToString();
        }
    }
}
