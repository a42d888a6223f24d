/*
 * Shows the contents of one shopping cart, chosen by the id query string value, to an admin who
 * holds the view permission. On the first load, the header labels are filled by a chain of
 * lookups: the cart's username leads to a UserCommon row, whose UID leads to a MemberInfo row. The
 * labels are set only when all three lookups return data. BindData loads the cart lines into
 * dgTBProductInfo with paging, and dgTBProductInfo_RowDataBound writes each line's subtotal into
 * its row.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Shop.Web.UI;
using PelneLor.Model;
using PelneLor.Common;
using PelneLor.BLL;
namespace PelneLor.Web.Admin.Product
{
    public class ShoppingCartContent : System.Web.UI.Page
    {
        public PageSet ps;
        protected System.Web.UI.WebControls.Label lbUserName;
        protected System.Web.UI.WebControls.Label lbShoppcart;
        protected System.Web.UI.WebControls.Label lbconName;
        protected System.Web.UI.WebControls.Label lbTel;
        protected System.Web.UI.WebControls.Label lbAddress;
        protected System.Web.UI.WebControls.Label lbzip;
        protected System.Web.UI.WebControls.Label lbEmail;
        protected System.Web.UI.WebControls.Label lbhpone;
        protected System.Web.UI.WebControls.GridView dgTBProductInfo;
        private BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("004000001", PowerTree.PowerPanel.PowerType.查看))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有查看购物详情的权限！", "../index.aspx");
            }
            AjaxPro.Utility.RegisterTypeForAjax(typeof(ShoppingCartContent));
            if (!IsPostBack)
            {

                // On a first request BindData runs here and again below, because the later check
                // also passes whenever the request is not a postback.
                this.BindData();
                BLL.ShoppingCart bll = new BLL.ShoppingCart();
                List<PelneLor.Model.ShoppingCart> cartList = bll.GetListByColumnProfile("UniqueID", Request.QueryString["id"]);
                if (cartList.Count > 0)
                {
                    BLL.MemberInfo Membbll = new BLL.MemberInfo();
                    BLL.UserCommon com = new BLL.UserCommon();
                    // If the cart, the account or the member profile is missing, the labels keep
                    // whatever text the markup gives them; lbTel is never set here.
                    List<PelneLor.Model.UserCommon> comList = com.GetListByColumn("UserName", cartList[0].Username);
                    if (comList.Count > 0)
                    {
                        List<PelneLor.Model.MemberInfo> Memlist = Membbll.GetListByColumn("UID", comList[0].UID);
                        if (Memlist.Count > 0)
                        {
                            lbUserName.Text = cartList[0].Username;
                            lbShoppcart.Text = cartList[0].LastActivityDate.ToString();
                            lbconName.Text = Memlist[0].cTrueName;
                            lbAddress.Text = Memlist[0].cAddrInfo;
                            lbzip.Text = Memlist[0].post;
                            lbEmail.Text = comList[0].UEmail;
                            lbhpone.Text = Memlist[0].cMobilePhone;
                        }
                    }
                }
            }
            if (!IsPostBack || Request["Event"] != null && Request["Event"] != "")
            {
                this.BindData();
            }

        }

        private void BindData()
        {
            // int.Parse throws FormatException on a non-numeric pageIndex.
            int pageIndex = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);//当前页
            if (pageIndex < 0) { pageIndex = 0; }
            // A request without Event always shows the first page, so pageIndex is honored only on
            // Event requests.
            if (Request["Event"] == null || Request["Event"] == "") { pageIndex = 0; }
            BLL.ShoppingCart bll = new BLL.ShoppingCart();
            List<PelneLor.Model.ShoppingCart> cartList = bll.GetListByColumnCart("UniqueID", Request.QueryString["id"]);
            dgTBProductInfo.DataSource = cartList;
            // 建立一个页面集，需要总条数，每页显示的行数，当前页
            ps = new PageSet(cartList.Count, PageSet.PageSize, pageIndex);
            // 如果当前页超出页数，跳转到最后一页去。
            if (ps.PageCount <= pageIndex + 1)
                pageIndex = ps.PageCount - 1;
            dgTBProductInfo.PageSize = PageSet.PageSize;
            dgTBProductInfo.PageIndex = pageIndex;
            // 如果没有数据则把列表背景色置为白色
            if (cartList.Count < 1)
            {
                dgTBProductInfo.BackColor = System.Drawing.Color.White;
            }
            else
            {
                dgTBProductInfo.BackColor = System.Drawing.Color.FromArgb(93, 143, 178);
            }
            dgTBProductInfo.DataBind();
        }

        protected void dgTBProductInfo_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            // Header and footer rows carry no ShoppingCart data item and are skipped.
            if (!(e.Row.DataItem is PelneLor.Model.ShoppingCart))
                return;

            PelneLor.Model.ShoppingCart cartModel = e.Row.DataItem as PelneLor.Model.ShoppingCart;
            if (cartModel != null)
            {
                // 小计
                e.Row.Cells[4].Text=(cartModel.Price * cartModel.Quantity).ToString();
            }
        }

    }
}
