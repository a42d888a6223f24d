/*
 * Lets an administrator view and change one order, picked by the OrderID query value: consignee
 * details, shop date, courier, payment type, line items and their quantities. Page_Load checks the
 * edit right, stores the order id in a field on every request, and on first load or when an Event
 * value is posted calls bindOrderInfo. bindOrderInfo gets invoice flags through BindInvoice, sums
 * the remittance, receipt and payment amounts into outPrice and fills the controls. getTotalMoney
 * adds each line total to TotalPrice, which GridView1_DataBound copies into Label11; add_Click
 * later reads Label11 to rebuild the actual price. Row editing and deleting write SQL into
 * SqlDataSource1, and adding or deleting a product ends with a redirect that reloads the page from
 * the database.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.Model;
using System.Text.RegularExpressions;
using static PelneLor.Common.StatuEnum;
using Shop.Web.UI;
using PowerTree;

namespace PelneLor.Web.Admin.Orders
{
    public partial class orderModfy : System.Web.UI.Page
    {
        /// <summary>
        /// Set in bindOrderInfo to the single matching order, or to an empty Orders object when the
        /// id matches none or several rows; it stays null on postbacks that skip binding.
        /// </summary>
        public PelneLor.Model.Orders model = null;
        PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
        PelneLor.BLL.OrderInvoice bllInv = new PelneLor.BLL.OrderInvoice();
        /// <summary>
        /// Used by BindDeliver to read the couriers that are switched on.
        /// </summary>
        PelneLor.BLL.PelneLor_Deliver bllDeliver = new PelneLor.BLL.PelneLor_Deliver();
        PelneLor.BLL.LineItem orderItem = new PelneLor.BLL.LineItem();
        PelneLor.BLL.Product product = new PelneLor.BLL.Product();
        PelneLor.BLL.RemittanceInfo Remibll = new PelneLor.BLL.RemittanceInfo();//汇款
        PelneLor.BLL.PaymentMoney paymbll = new PelneLor.BLL.PaymentMoney();//收款
        PelneLor.BLL.PrepayMoney prepbll = new PelneLor.BLL.PrepayMoney();//付款
        /// <summary>
        /// Only created when a permission check fails, so that the error page can be shown.
        /// </summary>
        BasePage bp = null;
        /// <summary>
        /// 订单总价格，默认为0
        /// </summary>
        public decimal TotalPrice = 0;
        /// <summary>
        /// 订单产品总价格，用于计算实际订单应付金额，默认为0
        /// </summary>
        public decimal Price = 0;
        /// <summary>
        /// Fields are rebuilt on every request, so Page_Load fills this from the query string
        /// before any event handler or BindInvoice reads it.
        /// </summary>
        string orderId = "";
        /// <summary>
        /// These three amounts hold values only during a request that ran bindOrderInfo, since
        /// plain fields do not survive postbacks.
        /// </summary>
        decimal remiPrice = 0;
        decimal paymPrice = 0;
        decimal prepPrice = 0;
        /// <summary>
        /// Kept in ViewState so the combined amount survives postbacks and reads as 0 until
        /// bindOrderInfo sets it, e.g. 100 + 50 + 30 gives 180.
        /// </summary>
        public decimal outPrice { get { return ViewState["outPrice"] == null ? 0 : (decimal)ViewState["outPrice"]; } set { ViewState["outPrice"] = value; } }//总收入
        protected void Page_Load(object sender, EventArgs e)
        {
            // A failed check on right 006001004 sends the user to the error page, with the index
            // page as the link back.
            if (PowerPass.isPass("006001004", PowerPanel.PowerType.Edit) == false)
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有修改订单的权限！", "../index.aspx");
            }
            // Registers this class with AjaxPro so that UpdateProductNum can be called from client
            // script.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(orderModfy));
            // Done before the IsPostBack test so that button and grid handlers on postback also
            // see the order id.
            if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
            {
                orderId = WebUtility.replaceStr(Request.QueryString["OrderID"]);
            }
            // Binding runs on first load and again whenever a non-empty Event value comes with the
            // request, which lets a postback force a fresh bind.
            if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
                {// 过来的参数，并避免SQL注入
                    orderId = WebUtility.replaceStr(Request.QueryString["OrderID"]);
                    bindOrderInfo(orderId);
                }
                else
                {
                    // Without an order id there is nothing to edit, so the user is sent back to
                    // the list.
                    Response.Redirect("orderList.aspx");
                }
            }
        }

        /// <summary>
        /// 检查订单状态显示
        /// </summary>
        /// <param name="obj">数据库中订单状态</param>
        /// <returns></returns>
        public string checkOrderStatu(object obj)
        {
            // A number is turned into the matching OrderStatu member name; non-numeric input
            // leaves the empty string, and a number that matches no member yields null from
            // Enum.GetName.
            string status = string.Empty;
            Type statuType = typeof(OrderStatu);//枚举类型
            bool isNum = WebUtility.isNumeric(obj);
            if (isNum)
            {
                status = Enum.GetName(statuType, obj);//根据数据库存储的整数查到对应枚举名
            }
            return status;
        }

        /// <summary>
        /// 检查支付状态显示
        /// </summary>
        /// <param name="obj">数据库中支付状态</param>
        /// <returns></returns>
        public string checkPaymentStatu(object obj)
        {
            // Same lookup as checkOrderStatu, done against PaymentStatu.
            string status = string.Empty;
            Type statuType = typeof(PaymentStatu);//枚举类型
            bool isNum = WebUtility.isNumeric(obj);
            if (isNum)
            {
                status = Enum.GetName(statuType, obj);//根据数据库存储的整数查到对应枚举名
            }
            return status;
        }

        /// <summary>
        /// 检查物流状态显示
        /// </summary>
        /// <param name="obj">数据库中物流状态</param>
        /// <returns></returns>
        public string checkOgisticsStatu(object obj)
        {
            // Same lookup as checkOrderStatu, done against OgisticsStatus.
            string status = string.Empty;
            Type statuType = typeof(OgisticsStatus);//枚举类型
            bool isNum = WebUtility.isNumeric(obj);
            if (isNum)
            {
                status = Enum.GetName(statuType, obj);//根据数据库存储的整数查到对应枚举名
            }
            return status;
        }

        /// <summary>
        /// 绑定订单信息
        /// </summary>
        /// <param name="orderID">订单号</param>
        private void bindOrderInfo(String orderID)
        {
            // Both flags come back from BindInvoice as a cross mark or a check mark: the first for
            // an invoice request, the second for an issued invoice.
            string NeedStr = "";//是否需要开发票
            string NeedEdStr = "";
            // BindInvoice reads the orderId field rather than this parameter, so the field must
            // already be set, as Page_Load does.
            BindInvoice(out NeedStr, out NeedEdStr);//发票信息

            // The order is shown only when exactly one row matches; the three money records are
            // read by the orderId field in any case.
            List<PelneLor.Model.Orders> ol = bll.GetListByColumn("OrderID", orderID);
            PelneLor.Model.RemittanceInfo remimodel = Remibll.GetModel(orderId);
            PelneLor.Model.PaymentMoney paymmodel = paymbll.GetModel(orderId);
            PelneLor.Model.PrepayMoney prepmodel = prepbll.GetModel(orderId);
            if (ol.Count == 1)
            {
                // Invoice details are shown only when the order both asked for an invoice and has
                // one issued.
                if (NeedStr == "×" || NeedEdStr == "×")
                {
                    sInvoInfo.Visible = false;
                }
                else
                {
                    sInvoInfo.Visible = true;
                }
                // A missing record counts as 0, e.g. a remittance of 200, no receipt and a payment
                // of 50 give outPrice 250.
                remiPrice = Convert.ToDecimal(remimodel == null ? 0 : remimodel.RemittanceMoney);
                paymPrice = Convert.ToDecimal(paymmodel == null ? 0 : paymmodel.GatheringMoney);
                prepPrice = Convert.ToDecimal(prepmodel == null ? 0 : prepmodel.PayoutMoney);
                outPrice = remiPrice + paymPrice + prepPrice;
                // The matched order becomes the page's model.
                model = ol[0];
                PelneLor.BLL.MemberInfo bllmem = new PelneLor.BLL.MemberInfo();
                // The real name comes from the member table and the login name from the user
                // table; each stays empty when no row is found.
                DataTable dtMeminfo = bllmem.GetId(ol[0].UserId);
                PelneLor.BLL.UserCommon uc = new PelneLor.BLL.UserCommon();
                List<PelneLor.Model.UserCommon> ucInfo = uc.GetListByColumn("UID", ol[0].UserId);
                string username = "";
                string truename = "";
                if (ucInfo.Count > 0)
                {
                    username = ucInfo[0].UserName;
                }
                if (dtMeminfo.Rows.Count > 0)
                {
                    truename = dtMeminfo.Rows[0]["cTrueName"] != null ? dtMeminfo.Rows[0]["cTrueName"].ToString() : string.Empty;
                }
                Label1.Text = model.OrderId;
                Label2.Text = truename;
                myuser.Text = username;
                // The user link opens the member's admin page by UserId.
                myuser.NavigateUrl = "~/Admin/Consumer/MemberInfo.aspx?ID=" + ol[0].UserId;
                Label4.Text = model.ShopDate.ToString();
                Label5.Text = model.OrderDate.ToString();
                Label6.Text = NeedStr;
                Label7.Text = NeedEdStr;
                Label8.Text = checkOrderStatu(model.OrderStatus);
                Label9.Text = checkPaymentStatu(model.PaymentStatus);
                Label10.Text = checkOgisticsStatu(model.OgisticsStatus);
                // Label12 shows the stored actual price, while Label11 shows the total of the
                // bound grid.
                Label12.Text = model.FactPrice.ToString();
                TextBox1.Text = model.ConsigneeName;
                TextBox2.Text = model.ConsigneeTel;
                TextBox3.Text = model.ConsigneeAddress;
                TextBox4.Text = model.ConsigneeZip;
                TextBox5.Text = model.ConsigneeEmail;
                TextBox6.Text = model.ConsigneePhone;
                shopDate.Date = Convert.ToDateTime(model.ShopDate);
                TextBox12.Text = model.Remark;
                // BindDeliver rebuilds the courier list before selecting the saved courier, while
                // BindPayment only selects among the items already in its list.
                BindDeliver(DropDownList2, model.Courier);
                BindPayment(DropDownList1, model.PaymentType);
            }
            else
            {
                // An empty model means code that reads model does not meet null when the id
                // matches none or several orders.
                model = new PelneLor.Model.Orders();
            }
        }

        /// <summary>
        /// 计算商品总价
        /// </summary>
        /// <param name="unitPrice">单价</param>
        /// <param name="quantity">数量</param>
        /// <returns></returns>
        public decimal getTotalMoney(object unitPrice, object quantity, object markPrice)
        {
            // The line total is unit price times quantity, e.g. 12.5 × 3 = 37.5. It is added to
            // TotalPrice, and market price times quantity is added to Price, so both fields sum
            // every call made during the request.
            decimal total = 0;
            // A null price or quantity returns 0 and adds nothing to either running sum.
            if (unitPrice == null || quantity == null) return total;
            if (WebUtility.isNumeric(Convert.ToInt32(unitPrice)) && WebUtility.isNumeric(quantity))
            {
                total = Convert.ToDecimal(unitPrice) * Convert.ToInt32(quantity);
            }
            if (WebUtility.isNumeric(Convert.ToDecimal(markPrice)))
            {
                Price += Convert.ToDecimal(markPrice) * Convert.ToInt32(quantity);
            }
            TotalPrice += total;
            return total;
        }

        /// <summary>
        /// Selects the first item whose value equals the stored payment type number; when none
        /// matches, the list keeps its current selection.
        /// </summary>
        public void BindPayment(DropDownList ddl, int value)
        {
            for (int i = 0; i < ddl.Items.Count; i++)
            {
                if (ddl.Items[i].Value == value.ToString())
                {
                    ddl.Items[i].Selected = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Fills the list with the couriers in use (D_IsUsed=1) and selects the one whose id or
        /// name equals the stored Courier string, since both are compared.
        /// </summary>
        public void BindDeliver(DropDownList ddl, string value)
        {
            string fileter = string.Format(" D_IsUsed=1");
            List<PelneLor.Model.PelneLor_Deliver> ldelv = bllDeliver.GetList(fileter);
            // Clearing first keeps repeated binds from adding the same entries twice.
            ddl.Items.Clear();
            if (ldelv.Count > 0)
            {
                ListItem item = null;
                foreach (PelneLor.Model.PelneLor_Deliver tempobj in ldelv)
                {
                    item = new ListItem();
                    item.Value = tempobj.D_ID.ToString();
                    item.Text = tempobj.D_Name.ToString();
                    if (value == item.Value || value == item.Text)
                    {
                        item.Selected = true;
                    }
                    ddl.Items.Add(item);
                }

            }
            // With no courier in use, adding a product is disabled, because add_Click reads the
            // selected courier.
            if (ddl.Items.Count < 1)
            {
                add.Enabled = false;
                add.ToolTip = "没有已启用的送货方式！";
            }
        }

        /// <summary>
        /// 绑定发票信息
        /// </summary>
        /// <param name="needStr"></param>
        /// <param name="needEdStr"></param>
        private void BindInvoice(out string needStr, out string needEdStr)
        {
            // The defaults mean no invoice; only the checks below switch them to the check mark.
            needStr = "×";
            needEdStr = "×";
            PelneLor.BLL.OrderInvoice Orderinv = new PelneLor.BLL.OrderInvoice();
            // Only the first invoice request of the order is used.
            List<PelneLor.Model.OrderInvoice> linv = Orderinv.GetListByColumn("OrderID", orderId);
            if (linv.Count > 0)
            {
                needStr = "√";
                PelneLor.BLL.InvoiceManage Iminv = new PelneLor.BLL.InvoiceManage();
                // The invoice type on the request is an id into the invoice rule table; details
                // are read only when exactly one rule matches.
                List<PelneLor.Model.InvoiceManage> limgRule = Iminv.GetId(Convert.ToInt32(linv[0].InvoiceType));
                if (limgRule.Count == 1)
                {
                    //要检查是否普通发票或增值税发票
                    if (limgRule[0].IM_Type == "普通发票" || limgRule[0].IM_Type == "增值税发票")
                    {
                        PelneLor.BLL.InvoiceItem bllitem = new PelneLor.BLL.InvoiceItem();
                        // Only the first issued invoice item fills the detail labels.
                        List<PelneLor.Model.InvoiceItem> iteminvo = bllitem.GetListByColumn("OrderID", orderId);
                        if (iteminvo.Count > 0)
                        {
                            needEdStr = "√";
                            Label14.Text = iteminvo[0].InvoiceNumber;
                            Label15.Text = iteminvo[0].InvoiceType;
                            Label16.Text = iteminvo[0].InvoiceName;
                            Label17.Text = iteminvo[0].InvoiceRise;
                            Label18.Text = Convert.ToDateTime(iteminvo[0].InvoiceDate).ToShortDateString();
                            TextBox13.Text = iteminvo[0].InvoiceContent;
                            Label20.Text = iteminvo[0].NoteName;
                            Label21.Text = iteminvo[0].InvoiceMoney.ToString();
                            Label22.Text = Convert.ToDateTime(iteminvo[0].NoteDate).ToShortDateString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 添加产品
        /// </summary>
        protected void add_Click(object sender, EventArgs e)
        {
            // Adds the product picked in SelectProduct1 with quantity 1, works out shipping from
            // its weight, saves the consignee fields and the new prices, then reloads the page.
            PelneLor.Model.Orders neworder = new PelneLor.Model.Orders();
            decimal NewDeliver = 0;
            PelneLor.Model.LineItem pitem = null;
            // A PID of 0 or less means no product was picked; the order fields are still saved
            // below, with no item, no shipping and no added price.
            if (SelectProduct1.PID > 0)
            {
                // The product is used only when its id matches exactly one row.
                List<PelneLor.Model.Product> lp = product.GetId(SelectProduct1.PID);
                if (lp.Count == 1)
                {
                    pitem = new PelneLor.Model.LineItem();
                    pitem.OrderId = orderId;
                    pitem.ProductID = SelectProduct1.PID;
                    pitem.ProductName = lp[0].Pro_Name;
                    pitem.UnitPrice = lp[0].Pro_ShopPrice;
                    pitem.Quantity = 1;
                    pitem.ProIntegral = lp[0].Pro_Integral;
                    pitem.MarketPrice = lp[0].Pro_MarketPrice;
                    //重新计算运费
                    decimal weih = 0;
                    // Shipping is worked out from the weight of the new product alone.
                    weih = wieht(Convert.ToInt32(SelectProduct1.PID));
                    PelneLor.BLL.PelneLor_Deliver dl = new PelneLor.BLL.PelneLor_Deliver();
                    // The courier is read from the stored order, not from the drop-down, so a
                    // courier picked in this same click does not affect the charge.
                    PelneLor.Model.Orders order = bll.GetId(orderId);
                    string deliverID = order.Courier;
                    // A non-numeric courier value gives an empty list and so no shipping charge.
                    List<PelneLor.Model.PelneLor_Deliver> dlist = WebUtility.isNumeric(deliverID) ? dl.GetList("D_ID=" + deliverID) : new List<PelneLor.Model.PelneLor_Deliver>();
                    if (dlist.Count > 0)
                    {
                        // Up to the starting weight the flat starting price applies. Above it,
                        // each extra step of D_AddWeightLadder costs D_AddPriceLadder, counted as
                        // a fraction rounded to two places, e.g. start 1 at 10 and steps of 0.5 at
                        // 2 give, for weight 2.2, 10 + 2.4 × 2 = 14.8. A step size of 0 throws
                        // DivideByZeroException.
                        if (weih <= Convert.ToDecimal(dlist[0].D_InceptWeight))
                        {
                            NewDeliver = Convert.ToDecimal(dlist[0].D_InceptPrice);
                        }
                        else if (weih > Convert.ToDecimal(dlist[0].D_InceptWeight))
                        {
                            NewDeliver = Convert.ToDecimal(dlist[0].D_InceptPrice) + Convert.ToDecimal(((weih - Convert.ToDecimal(dlist[0].D_InceptWeight)) / Convert.ToDecimal(dlist[0].D_AddWeightLadder)).ToString("f2")) * Convert.ToDecimal(dlist[0].D_AddPriceLadder);
                        }
                    }

                }
                else
                {
                }
            }
            // Without an order id nothing is saved, not even the line item built above.
            if (string.IsNullOrEmpty(orderId)) return;
            neworder.OrderId = orderId;
            neworder.ConsigneeName = WebUtility.replaceStr(TextBox1.Text.Trim());
            neworder.ConsigneeTel = WebUtility.replaceStr(TextBox2.Text.Trim());
            neworder.ConsigneeAddress = WebUtility.replaceStr(TextBox3.Text.Trim());
            neworder.ConsigneeZip = WebUtility.replaceStr(TextBox4.Text.Trim());
            neworder.ConsigneeEmail = WebUtility.replaceStr(TextBox5.Text.Trim());
            neworder.ConsigneePhone = WebUtility.replaceStr(TextBox6.Text.Trim());
            neworder.ShopDate = shopDate.Date;
            // The courier is saved as the id selected in the list built by BindDeliver.
            neworder.Courier = DropDownList2.SelectedItem.Value;
            neworder.PaymentType = Convert.ToInt32(DropDownList1.SelectedValue);
            PelneLor.Model.Orders oldorder = bll.GetId(orderId);
            // The stored total grows by one unit price, matching the quantity 1 of the new item.
            neworder.TotalPrice = Convert.ToDecimal(oldorder == null ? 0 : oldorder.TotalPrice) + Convert.ToDecimal(pitem == null ? 0 : pitem.UnitPrice);
            //计算税
            decimal yunshui = 0;
            PelneLor.BLL.OrderInvoice OT = new PelneLor.BLL.OrderInvoice();
            PelneLor.BLL.InvoiceManage Sh = new PelneLor.BLL.InvoiceManage();
            List<PelneLor.Model.OrderInvoice> Fe = OT.GetListByColumn("OrderID", orderId);
            // When the order asked for an invoice, the item price is raised by the rule's tax
            // percent, e.g. IM_Tax "17%" on 100 gives 100 × 117 / 100 = 117. With no request the
            // plain price is used, and with a request but no rule it adds 0.
            if (Fe.Count > 0)
            {
                int tempid = Convert.ToInt32(Fe[0].InvoiceType);
                List<PelneLor.Model.InvoiceManage> HFe = Sh.GetId(tempid);
                if (HFe.Count > 0)
                {
                    yunshui = Convert.ToDecimal(pitem == null ? 0 : pitem.UnitPrice) * ((Convert.ToDecimal(HFe[0].IM_Tax.ToString().Replace("%", "")) + 100) / 100);
                }
            }
            else
            {
                yunshui = Convert.ToDecimal(pitem == null ? 0 : pitem.UnitPrice);
            }
            // The actual price is the total shown in Label11 from the last rendered grid, plus the
            // taxed item price and the new shipping; an empty label counts as 0.
            neworder.FactPrice = Convert.ToDecimal(!string.IsNullOrEmpty(Label11.Text) ? Label11.Text : "0") + yunshui + NewDeliver;
            try
            {
                // The line item is created before the order update, and the redirect reloads the
                // page so that the grid and totals come from the database.
                if (pitem != null)
                {
                    orderItem.Create(pitem);
                }
                bll.UpdateOrders(neworder);
                Response.Redirect("orderModfy.aspx?OrderID=" + orderId, true);
            }
            catch { }
        }
        /// <summary>
        /// 得到商品重量
        /// </summary>
        /// <param name="id">商品ID</param>
        protected decimal wieht(int id)
        {
            // A weight unit code of "0" divides the stored weight by 1000, e.g. 500 becomes 0.5,
            // and any other code takes the weight as stored; an unknown product weighs 0.
            PelneLor.BLL.Product P = new PelneLor.BLL.Product();
            List<PelneLor.Model.Product> Lp = P.GetId(id);
            if (Lp.Count > 0)
            {
                if (Lp[0].Pro_WeightUnit.ToString() == "0")
                {
                    return Convert.ToDecimal(Lp[0].Pro_Weight) / 1000;
                }
                else
                {
                    return Convert.ToDecimal(Lp[0].Pro_Weight);
                }
            }
            else
                return 0;
        }
        /// <summary>
        /// 从订单中删除商品
        /// </summary>
        protected void Del_Click(object sender, EventArgs e)
        {
            // CommandArgument holds the product id; a missing sender leaves the id at 0.
            LinkButton lnkInfo = (LinkButton)sender;
            int proId = 0;
            if (lnkInfo != null)
            {
                proId = Convert.ToInt32(lnkInfo.CommandArgument);
            }
            if (!string.IsNullOrEmpty(orderId))
            {
                // Only the line item row is removed, and the page then reloads from the database.
                orderItem.Del(orderId, proId);
            }
            Response.Redirect("orderModfy.aspx?OrderID=" + orderId, true);
        }

        /// <summary>
        /// 在订单图文明细绑定商品数据之前操作
        /// </summary>
        protected void productInfo_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            var eventType = e.Item.ItemType;
            // Header and footer rows have no delete or quantity controls, so only data rows are
            // wired.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                LinkButton del = (LinkButton)e.Item.FindControl("del");
                if (del != null)
                {
                    // The browser asks for confirmation, and a false answer cancels the postback.
                    del.Attributes.Add("onclick", "return confirm (\"确定要删除此项记录吗?\");");
                }
                //操作商品数量关联后台请求脚本
                HiddenField hiProduct = (HiddenField)e.Item.FindControl("Pid");
                TextBox txtQuantity = (TextBox)e.Item.FindControl("quantity");
                if (txtQuantity != null)
                {
                    if (hiProduct != null)
                    {
                        // On leaving the quantity box, the page's client function change is called
                        // with the product id from the row's hidden field when that field exists.
                        txtQuantity.Attributes.Add("onblur", "change(this," + hiProduct.Value + ")");
                    }
                    else
                    {
                        txtQuantity.Attributes.Add("onblur", "change(this)");
                    }
                }
            }

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Goes to the order page for the same order.
            Response.Redirect("orderInfo.aspx?OrderID=" + orderId, true);
        }

        /// <summary>
        /// Callable from client script through AjaxPro, as registered in Page_Load. An empty order
        /// id falls back to the orderId field, and the id passes through replaceStr before
        /// LineItem.Update.
        /// </summary>
        [AjaxPro.AjaxMethod()]
        protected void UpdateProductNum(int ProductID, string OrderID, int Quantity)
        {
            if (string.IsNullOrEmpty(OrderID))
            {
                OrderID = orderId;
            }
            OrderID = WebUtility.replaceStr(OrderID);
            PelneLor.BLL.LineItem l = new PelneLor.BLL.LineItem();
            l.Update(ProductID, OrderID, Quantity);
        }

        /// <summary>
        /// 订单GridView更新数量
        /// </summary>
        protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            // The product id comes from the row's hidden field, while the other values are read by
            // position: 0 is the order id, 3 the unit price and 5 the quantity. Reordering the
            // grid's bound fields changes what is read.
            HiddenField pid = (HiddenField)GridView1.Rows[e.RowIndex].FindControl("HiddenField1");
            if (pid != null)
            {
                int proId = Convert.ToInt32(pid.Value);
                string OID = e.NewValues[0].ToString();
                int oldQuantity = Convert.ToInt32(e.OldValues[5]);
                decimal perPrice = Convert.ToDecimal(e.NewValues[3]);
                // The quantity must be a positive whole number; otherwise an alert is shown and no
                // totals change.
                if (isSignlessInteger(e.NewValues[5]))
                {
                    // isSignlessInteger在该方法底部定义的判断字符串是否是纯数字方法
                    int quantity = Convert.ToInt32(e.NewValues[5]);
                    // The data source runs this UpdateCommand after the handler returns. Single
                    // quotes in the order id are doubled so they stay inside the SQL string
                    // literal.
                    SqlDataSource1.UpdateCommand = string.Format("Update PelneLor_LineItem set Quantity={0} where OrderID='{1}' and ProductID={2}", quantity, OID.Replace("'", "''"), proId);
                    PelneLor.BLL.Orders odr = new PelneLor.BLL.Orders();
                    List<PelneLor.Model.Orders> lo = odr.GetListByColumn("OrderID", orderId);
                    if (lo != null && lo.Count > 0)
                    {
                        PelneLor.Model.Orders lcod = lo[0];
                        // Both totals move by the change in quantity times the unit price, e.g.
                        // going from 2 to 5 at 10 adds 30, and going from 5 to 2 subtracts 30.
                        lcod.TotalPrice = lcod.TotalPrice + (quantity - oldQuantity) * perPrice;
                        lcod.FactPrice = lcod.FactPrice + (quantity - oldQuantity) * perPrice;
                        try
                        {
                            odr.Amend(lcod);
                        }
                        catch { }
                    }
                }
                else
                {
                    alert.show("数量请填写正整数！");
                }
            }
        }

        //判断是否是正整数
        private bool isSignlessInteger(string numStr)
        {
            // Accepts only digits with no sign and no leading zero, e.g. "25" passes while "0",
            // "007", "-3" and "" fail. A digit string too long for Int32 still passes, and
            // Convert.ToInt32 then throws OverflowException.
            if (string.IsNullOrEmpty(numStr)) return false;
            Regex r = new Regex(@"^[1-9]\d*$");
            return r.IsMatch(numStr);
        }
        private bool isSignlessInteger(object numObj)
        {
            // Null fails; any other value is tested through its string form.
            if (numObj == null) return false;
            return isSignlessInteger(numObj.ToString());
        }

        protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // Editing a line's quantity needs right 006001015.
            if (PowerPass.isPass("006001015", PowerPanel.PowerType.Edit) == false)
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有修改订单商品数量的权限！", "../index.aspx");
            }
            GridView1.EditIndex = e.NewEditIndex;
            TextBox txt = (TextBox)GridView1.Rows[e.NewEditIndex].FindControl("TextBox1");
            if (txt != null)
            {
                txt.Enabled = false;//不能去除的，主键
            }
        }

        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // Deleting a single line needs delete right 006001016.
            if (PowerPass.isPass("006001016", PowerPanel.PowerType.Delete) == false)
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有删除单个订单商品的权限！", "../index.aspx");
            }
            // Both keys come from the row's own controls; when either control is missing, the
            // delete command is set empty.
            HiddenField pid = (HiddenField)GridView1.Rows[e.RowIndex].FindControl("HiddenField1");
            Label OID = (Label)GridView1.Rows[e.RowIndex].FindControl("Label1");
            if (pid != null && OID != null)
            {
                int proId = Convert.ToInt32(pid.Value);
                // This local orderId shadows the field and holds the order id shown in the row.
                string orderId = OID.Text;
                // Single quotes are doubled as in the update command, and the data source runs
                // this command after the handler.
                SqlDataSource1.DeleteCommand = string.Format("Delete PelneLor_LineItem where OrderID='{0}' and ProductID={1}", orderId.Replace("'", "''"), proId);
            }
            else
            {
                SqlDataSource1.DeleteCommand = ""; //不能随便删除某个编号产品
            }
        }

        protected void GridView1_DataBound(object sender, EventArgs e)
        {
            // TotalPrice holds only what getTotalMoney added during this request, so the label
            // reflects the rows bound in this pass.
            Label11.Text = TotalPrice.ToString();//在数据绑定后才能得到合计

        }
    }
}
