/*
 * Lists, in GridView1, the orders sold through the logged-in member: those whose SaleUserID equals
 * the session MemberID and whose SaleUserType is 1. It also deletes the rows the member ticks.
 * Page_Load calls ExitMemberCenter.Exit, registers the orderList type with AjaxPro, and binds on
 * the first load or when an Event parameter is present. BindOrders fixes the page index through
 * PageSet before binding. dgTBOrderInfo_RowDataBound then fills the member and invoice columns of
 * each row with separate lookups. DelBtn_Click reloads each ticked order and deletes only those
 * that still pass the same ownership test, then rebinds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using PelneLor.Common;
using System.Drawing;

using PelneLor.Model;
using PelneLor.Web.Admin.Orders;
using PelneLor.BLL;

namespace PelneLor.Web.Membercenter.Shop
{
    public partial class OrderList : System.Web.UI.Page
    {
        /// <summary>
        /// Set on every BindOrders call from the order count, the page size and the page index.
        /// </summary>
        public PageSet ps;
        PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
        PelneLor.BLL.OrderInvoice bllInv = new PelneLor.BLL.OrderInvoice();
        protected void Page_Load(object sender, EventArgs e)
        {
         // Runs on every request, postbacks included, before any binding.
         PelneLor.DBUtility.ExitMemberCenter.Exit();
         AjaxPro.Utility.RegisterTypeForAjax(typeof(orderList));

            // && binds tighter than ||, so this reads as: not a postback, or Event is present and
            // non-empty.
            if (!IsPostBack || Request["Event"] != null && Request["Event"] != "")
            {
                BindOrders();
            }

        }



        #region 动态绑定数据

        //绑定订单
        private void BindOrders()
        {
            // The browser confirm dialog returns false on cancel, which stops the delete postback.
            DelBtn.Attributes.Add("onclick", "return confirm('请确认要删除指定项吗？');");
            // int.Parse throws on a non-numeric pageIndex value. A negative value is raised to 0
            // just below.
            int pageIndex = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]); 

            if(pageIndex<0)
            {
                pageIndex = 0;
            }
            // Only requests that carry Event use the requested page; all others start from the
            // first page.
            if (Request["Event"] == null || Request["Event"] == "")
            {
                pageIndex = 0; 
            }
            // Orders are fetched by seller and then filtered in memory to SaleUserType 1.
            List<PelneLor.Model.Orders> list = bll.GetListByColumn("SaleUserID", Session["MemberID"]).FindAll(o => o.SaleUserType == 1);
            GridView1.DataSource = list;
            int orderCount = 0;
            if (list != null) orderCount = list.Count;
           
            ps = new PageSet(orderCount, PageSet.PageSize, pageIndex);
            // An index at or past the last page is set to PageCount - 1. For example, with
            // PageCount 3, both pageIndex 2 and pageIndex 5 end up as 2.
            if (ps.PageCount <= pageIndex+1)
            {
                pageIndex = ps.PageCount - 1; 
            }
            GridView1.PageSize = PageSet.PageSize;
            GridView1.PageIndex = pageIndex;
            // An empty grid gets a white background; a grid with orders gets the blue one.
            if (orderCount < 1)
            {
                GridView1.BackColor = Color.White;
            }
            else
            {
                GridView1.BackColor = Color.FromArgb(93, 143, 178);
            }

            GridView1.DataBind(); 

        }

      
        #endregion

        //绑定会员，订单数据
        protected void dgTBOrderInfo_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header, footer and pager rows carry no Orders item and are left as rendered.
            if (!(e.Row.DataItem is PelneLor.Model.Orders))
                return;

            PelneLor.Model.Orders od = e.Row.DataItem as PelneLor.Model.Orders;
            if (od != null)
            {
                /*会员*/
                e.Row.Cells[1].Text = "<a href=\"../Consumer/MemberInfo.aspx?Pro_ID=" + od.UserId + "\">" + HttpUtility.HtmlEncode(UserReal(Convert.ToInt32(od.UserId))) + "</a>";
                // Cells 1 and 2 link to the member page and show the real name and the user name.
                // Cell 3 repeats the real name as plain text. The names are HTML-encoded; UserId
                // must convert to an int.
                e.Row.Cells[2].Text = "<a href=\"../Consumer/MemberInfo.aspx?Pro_ID=" + od.UserId + "\">" + HttpUtility.HtmlEncode(UserName(Convert.ToInt32(od.UserId))) + "</a>";
                e.Row.Cells[3].Text = HttpUtility.HtmlEncode(UserReal(Convert.ToInt32(od.UserId)));

                // Cells 5 and 6 show √ when an OrderInvoice or InvoiceItem row exists for the
                // order, and a red × otherwise. Each grid row costs two invoice queries on top of
                // the member queries.
                e.Row.Cells[5].Text = checkInv(od.OrderId);
                e.Row.Cells[6].Text = checkInvoice(od.OrderId);

                

            }
        }
        //获取会员名
        protected string UserName(object UserID)
        {
            string memberName = "";
            // A non-numeric id returns an empty name without querying.
            if (!WebUtility.isNumeric(UserID))
            {
                return memberName;
            }
            PelneLor.BLL.UserCommon demberBll = new PelneLor.BLL.UserCommon();
            List<PelneLor.Model.UserCommon> membList = demberBll.GetListByColumn("UID", UserID);
            // When several rows match, the first one's name is used.
            if (membList.Count > 0)
            {
                memberName = membList[0].UserName;
            }
            return memberName;
        }

        //获取会员真实姓名
        protected string UserReal(object UserID)
        {
            string memberName = "";
            if (!WebUtility.isNumeric(UserID))
            {
                return memberName;
            }
            PelneLor.BLL.MemberInfo demberBll = new PelneLor.BLL.MemberInfo();
            List<PelneLor.Model.MemberInfo> membList = demberBll.GetListByColumn("UID", UserID);
            if (membList.Count > 0)
            {
                memberName = membList[0].cTrueName;
            }
            return memberName;
        }

        //订单状态
        public string checkOrderStatu(object obj)
        {
            string str = string.Empty;

            // Enum.GetName needs obj to be the enum itself or a boxed integer: a numeric string
            // makes it throw, and an undefined number yields null. The same holds for the two
            // methods below.
            Type t = typeof(PelneLor.Common.StatuEnum.OrderStatu);
            bool b = WebUtility.isNumeric(obj);
            if (b)
            {
                str = Enum.GetName(t, obj);
            }
            return str;
        }

        //付款状态
        public string checkPaymentStatu(object obj)
        {
            string str = string.Empty;

            Type t = typeof(PelneLor.Common.StatuEnum.PaymentStatu);
            bool b = WebUtility.isNumeric(obj);
            if (b)
            {
                str = Enum.GetName(t, obj);
            }
            return str;
        }

        //物流状态
        public string checkOgisticsStatu(object obj)
        {
            string str = string.Empty;

            Type t = typeof(PelneLor.Common.StatuEnum.OgisticsStatus);
            bool b = WebUtility.isNumeric(obj);
            if (b)
            {
                str = Enum.GetName(t, obj);
            }
            return str;
        }

        //发票是否已开
        public string checkInv(string OrderId)
        {
            // checkInv looks in OrderInvoice, while checkInvoice below looks in InvoiceItem; both
            // return the same √ / red × markup.
            PelneLor.BLL.OrderInvoice demberBll = new PelneLor.BLL.OrderInvoice();
            List<PelneLor.Model.OrderInvoice> membList = demberBll.GetListByColumn("OrderID", OrderId);
            if (membList.Count > 0)
            {
                return "√";
            }
            else return "<span style='color:red'>×</span>";
        }

        //发票是否已开
        public string checkInvoice(string OrderId)
        {
            string str = string.Empty;

            PelneLor.BLL.InvoiceItem invoiceData = new PelneLor.BLL.InvoiceItem();
            List<PelneLor.Model.InvoiceItem> itemList = invoiceData.GetListByColumn("OrderID",OrderId);
            if (itemList.Count > 0)
            {
                str = "√";
            }
            else
            {
                str = "<span style='color:red'>×</span>";
            }
            return str;
        }

        public void ItemListDel()
        {
          
        }
        //删除
        protected void DelBtn_Click(object sender, EventArgs e)
        {
            // Row i of the grid and DataKeys[i] refer to the same order, so the key is read by the
            // row index.
            int rowNum = GridView1.Rows.Count;
            try
            {
                for (int i = 0; i < rowNum; i++)
                {
                    CheckBox cb = (CheckBox)GridView1.Rows[i].FindControl("chkItem");
                    if (cb.Checked == true)
                    {
                        // The key comes from the grid, so the stored order is reloaded and checked
                        // before anything is deleted.
                        string id = GridView1.DataKeys[i].Value.ToString();
                        PelneLor.Model.Orders own = bll.GetId(id);
                        // Orders that are missing, not of type 1, or sold by another member are
                        // skipped without any message.
                        if (own == null || own.SaleUserType != 1 || own.SaleUserID.ToString() != Session["MemberID"].ToString()) continue;
                        //在这里执行删除操作
                        bll.Delect(id);

                    }
                }
                //重新绑定，显示操作结果
                BindOrders();
            }
            catch (Exception ex)
            {
                // Any exception during deleting or rebinding writes the exception text to the
                // response and ends it.
                Response.Write(ex.ToString());
                Response.End();
            }
        }

        protected void AddBtn_Click(object sender, EventArgs e)
        {
            // Opens the add-order page.
            Response.Redirect("OrderAdd.aspx", true);

        }




    }
}
