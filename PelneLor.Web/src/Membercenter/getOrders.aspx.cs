/*
 * Turns the member's shopping cart into an order on the first request and then redirects to
 * PaymentPage.aspx. Page_Load first reads the order id, seller, consignee and invoice fields from
 * Request.Params. A first pass over the cart sums weight and price for the items that belong to
 * this order, and carriage is derived from the chosen delivery method. Next it writes the invoice
 * record and applies its tax, and creates the order. A second pass creates line items, reduces
 * stock and removes the taken items from the cart table. Whether a cart item belongs to the order
 * depends on GeldMode and ShopMemberTypeID, and wieht supplies each product's weight.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
using PelneLor.SQLProfileDAL;
using System.Data.SqlClient;

namespace PelneLor.Web.Membercenter
{
    public partial class getOrders : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // All work happens on the initial request; a postback does nothing.
            if (!Page.IsPostBack)
            {
                OrderNumber number = new OrderNumber();
                #region 提交订单

                //订单ID
                string orderId = Request.Params["OrderID"];
                //获取购物归属
                string SMID = Request.Params["ShopMemberID"];
                // SMTID is compared as text: "0" selects mail-order items, and any other value
                // filters cart items by seller id and type.
                string SMTID = Request.Params["ShopMemberTypeID"];
                string SMName = Request.Params["userName"];
                //获取会员地区
                string User_Area = Request.Params["Provinces"] + "," + Request.Params["City"] + "," + Request.Params["borough"];
                // Consignee fields are copied as sent; none is checked here.
                string User_Address = Request.Params["userAddr"];
                string User_Zip = Request.Params["userZip"];
                string User_Phone = Request.Params["userPhone"];
                string User_Mobile = Request.Params["userMobile"];
                string User_Fax = Request.Params["userFax"];
                string User_Email = Request.Params["userEmail"];
                //发票信息
                string Payment = Request.Params["Payment"];
                // Payment is parsed into PaymentType below, while paymentMethod is stored as text.
                string PaymentMethod = Request.Params["paymentMethod"];
                string InvoiceType = Request.Params["invType"];//发票类型
                string InvoiceRise = "";
                string InvoicePerAndCom = "";
                string CompanyName = "";
                string TaxpayerNu = "";
                string RegionAddress = "";
                string RegionTel = "";
                string AccountBack = "";
                string BackNumber = "";
                // For invoice type "10", invT is stored, and only the value "2" also reads the
                // title from comp. Type "4" reads the company, tax number, address, phone, bank
                // and account, with empty strings for missing ones. Any other type leaves them all
                // blank.
                switch (InvoiceType)
                {
                    case "10":
                        InvoicePerAndCom = Request.Params["invT"];
                        switch (InvoicePerAndCom)
                        {
                            case "2":
                                InvoiceRise = Request.Params["comp"];
                                break;
                        }
                        break;
                    case "4":
                        CompanyName = string.IsNullOrEmpty(Request.Params["inc"]) ? "" : Request.Params["inc"];
                        TaxpayerNu = string.IsNullOrEmpty(Request.Params["incN"]) ? "" : Request.Params["incN"];
                        RegionAddress = string.IsNullOrEmpty(Request.Params["incAddr"]) ? "" : Request.Params["incAddr"];
                        RegionTel = string.IsNullOrEmpty(Request.Params["incPhone"]) ? "" : Request.Params["incPhone"];
                        AccountBack = string.IsNullOrEmpty(Request.Params["incBank"]) ? "" : Request.Params["incBank"];
                        BackNumber = string.IsNullOrEmpty(Request.Params["incBankNum"]) ? "" : Request.Params["incBankNum"];
                        break;
                }
                string InvoiceContent = string.IsNullOrEmpty(Request.Params["InvoiceContent"]) ? "" : Request.Params["InvoiceContent"];

                string DeilverID = string.IsNullOrEmpty(Request.Params["deilver"]) ? "" : Request.Params["deilver"];

                //创建订单
                PelneLor.BLL.Orders order = new PelneLor.BLL.Orders();
                PelneLor.Model.Orders model = new PelneLor.Model.Orders();



                PelneLor.Model.OrderInvoice invmodel = new PelneLor.Model.OrderInvoice();
                //获取购物车信息
                ProfileCommon profile = new ProfileCommon();
                // The cart comes from the current profile and is read again for the second pass.
                ICollection<CartItemInfo> items = profile.ShoppingCart.CartItems;

                //卖家购物
                PelneLor.BLL.LineItem LBll = new PelneLor.BLL.LineItem();

                // weight and ProPrice accumulate over the first pass; Carriage is set from them
                // afterwards.
                decimal weight = 0;
                decimal Carriage = 0;

                decimal ProPrice = 0;
                //判断是否存在此订单ID下的数据
                if (items.Count > 0)
                {
                    foreach (CartItemInfo cartItem in items)
                    {

                        CartItemInfo Sitem = cartItem;

                        // An item that already has a line item in this order adds only its weight,
                        // not its price, and is not excluded when its price is 0.
                        List<PelneLor.Model.LineItem> LItems = LBll.GetListByColumn("OrderId", orderId, "ProductID", Sitem.ProductId);

                        if (LItems.Count > 0)
                        {
                            // GeldMode 1 takes every cart item. Otherwise the same seller test
                            // used for new items below applies.
                            if (PelneLor.Common.SystemicParameter.GeldMode == 1)
                            {
                                weight += this.wieht(Convert.ToInt32(Sitem.ProductId)) * Sitem.Quantity;
                            }
                            else
                            {
                                //邮购商品
                                if (SMTID.ToString() == "0")
                                {
                                    if (Sitem.PutoutTyID == 0)
                                    {
                                        //获取订单内的重量
                                        weight += this.wieht(Convert.ToInt32(Sitem.ProductId)) * Sitem.Quantity;
                                    }
                                }
                                else //营销商品
                                {
                                    if (Sitem.PutoutID.ToString() == SMID && Sitem.PutoutTyID.ToString() == SMTID)
                                    {
                                        //获取订单内的重量
                                        weight += this.wieht(Convert.ToInt32(Sitem.ProductId)) * Sitem.Quantity;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A new item counts only when its price is non-zero. For example,
                            // quantity 3 at price 20 with a wieht of 0.5 adds 1.5 to weight and 60
                            // to ProPrice.
                            if (PelneLor.Common.SystemicParameter.GeldMode == 1 && Sitem.Price != 0)
                            {
                                //获取订单内的重量
                                weight += this.wieht(Convert.ToInt32(Sitem.ProductId)) * Sitem.Quantity;
                                ProPrice += Sitem.Price * Sitem.Quantity;
                            }
                            else
                            {
                                //邮购商品
                                if (SMTID.ToString() == "0")
                                {
                                    if (Sitem.PutoutTyID == 0 && Sitem.Price != 0)
                                    {
                                        //获取订单内的重量
                                        weight += this.wieht(Convert.ToInt32(Sitem.ProductId)) * Sitem.Quantity;
                                        ProPrice += Sitem.Price * Sitem.Quantity;
                                    }
                                }
                                else //营销商品
                                {
                                    if (Sitem.PutoutID.ToString() == SMID && Sitem.PutoutTyID.ToString() == SMTID && Sitem.Price != 0)
                                    {
                                        //获取订单内的重量
                                        weight += this.wieht(Convert.ToInt32(Sitem.ProductId)) * Sitem.Quantity;
                                        ProPrice += Sitem.Price * Sitem.Quantity;
                                    }
                                }
                            }
                        }
                    }
                }



                PelneLor.BLL.PelneLor_Deliver deliver = new PelneLor.BLL.PelneLor_Deliver();
                int deliverId;
                // TryParse leaves 0 when deilver is missing or not a number, so the lookup becomes
                // D_ID=0.
                int.TryParse(DeilverID, out deliverId);
               List <PelneLor.Model.PelneLor_Deliver> DeliverList= deliver.GetList("D_ID=" + deliverId);
                if (DeliverList.Count > 0)
                {
                    // Weight up to D_InceptWeight costs D_InceptPrice. Above it, the excess is
                    // divided by D_AddWeightLadder, rounded to two decimals and multiplied by
                    // D_AddPriceLadder. For example, start weight 1 at 10, ladder 0.5 at 4 each,
                    // and weight 2.3 give 1.3 / 0.5 = 2.60 and a carriage of 10 + 2.6 × 4 = 20.4.
                    // A zero ladder makes the division throw.
                    if (weight <= Convert.ToDecimal(DeliverList[0].D_InceptWeight))
                    {
                        Carriage = Convert.ToDecimal(DeliverList[0].D_InceptPrice);
                    }
                    else if (weight > Convert.ToDecimal(DeliverList[0].D_InceptWeight))
                    {
                        // The step count is not rounded up to whole steps; only the "f2"
                        // formatting trims it.
                        Carriage = Convert.ToDecimal(DeliverList[0].D_InceptPrice) + (Convert.ToDecimal(((weight - Convert.ToDecimal(DeliverList[0].D_InceptWeight)) / Convert.ToDecimal(DeliverList[0].D_AddWeightLadder)).ToString("f2")) * Convert.ToDecimal(DeliverList[0].D_AddPriceLadder));
                    }
                }
                //获取订单信息
                model.OrderId = orderId;
                model.ShopDate = System.DateTime.Now;
                model.OrderDate = System.DateTime.Now;
                // Without a session, UserId is null.
                model.UserId = Session["MemberID"] != null ? Session["MemberID"].ToString() : null;
                model.ConsigneeRealName = SMName;
                // ConsigneeName comes from the MemberName session value and ConsigneeRealName from
                // the userName parameter. ConsigneePhone holds the mobile number and ConsigneeTel
                // the phone.
                model.ConsigneeName = Session["MemberName"] != null ? Convert.ToString(Session["MemberName"]) : string.Empty;
                model.ConsigneePhone = User_Mobile;
                model.ConsigneeProvince = User_Area;
                model.ConsigneeAddress = User_Address;
                model.ConsigneeZip = User_Zip;
                model.ConsigneeTel = User_Phone;
                model.ConsigneeFax = User_Fax;
                model.ConsigneeEmail = User_Email;
                model.Courier = DeilverID;
                model.Payment = PaymentMethod;

                // A missing Payment converts to 0; a non-numeric one throws.
                model.PaymentType = Convert.ToInt32(Payment);

                // Only type "1" records a marketing sale with SaleUserID from ShopMemberID. Every
                // other type is stored as seller 0, type 0, even when the cart passes filtered by
                // seller.
                if (SMTID == "1")
                {
                    model.SaleUserID = Convert.ToInt32(SMID);
                    model.SaleUserType = 1; //类型为1营销
                }
                else
                {
                    model.SaleUserID = 0;
                    model.SaleUserType = 0; //类型为0邮购
                }
                // An invoice is written only when invType is present; int.Parse throws on a
                // non-numeric value.
                if (InvoiceType != string.Empty && InvoiceType != null)
                {
                    invmodel.OrderId = orderId;
                    invmodel.InvoiceType = int.Parse(InvoiceType);
                    invmodel.InvoiceRise = InvoiceRise;
                    invmodel.InvoicePerAndCom = (InvoicePerAndCom != string.Empty ? int.Parse(InvoicePerAndCom) : 0);
                    invmodel.CompanyName = CompanyName;
                    invmodel.TaxpayerNumber = TaxpayerNu;
                    invmodel.RegionAddress = RegionAddress;
                    invmodel.RegionTel = RegionTel;
                    invmodel.AccountBack = AccountBack;
                    invmodel.BackNumber = BackNumber;
                    PelneLor.BLL.OrderInvoice Invbll = new PelneLor.BLL.OrderInvoice();

                    // The invoice record is created before the order record.
                    Invbll.Create(invmodel);

                    //计算发票的税收
                    PelneLor.BLL.InvoiceManage im = new PelneLor.BLL.InvoiceManage();
                    // The invoice type doubles as the InvoiceManage id. IM_Tax with any "%"
                    // removed is read as a percentage: "17%" turns a ProPrice of 100 into 117.
                    // Carriage is added after this, untaxed.
                    List<PelneLor.Model.InvoiceManage> imlist =im.GetId(Convert.ToInt32(InvoiceType));
                    if (imlist.Count > 0)
                    {
                        ProPrice = ProPrice * ((Convert.ToDecimal(imlist[0].IM_Tax.ToString().Replace("%","")) + 100) / 100);
                    }
                }

                // TotalPrice covers only the selected, taxed goods plus carriage. FactPrice is the
                // whole cart total, including items from other sellers.
                model.TotalPrice = ProPrice+Carriage;
                model.Carriage = Carriage;
                model.FactPrice = Convert.ToDecimal(profile.ShoppingCart.Total);

                model.Remark = string.Empty;
                //创建订单
                ICollection<CartItemInfo> item = profile.ShoppingCart.CartItems;
                PelneLor.BLL.Product pro = new PelneLor.BLL.Product();

                // The order row must exist before its line items are created below.
                order.Create(model);

                LBll = new PelneLor.BLL.LineItem();
                PelneLor.Common.SystemicParameter systemicParameter = PelneLor.Common.SystemicParameter.SystemicParameters();
                if (item.Count > 0)
                {
                    foreach (CartItemInfo Sitem in item)
                    {
                        //创建订单详细
                        CartItemInfo cartinfo = Sitem;
                        // Line items follow the same selection rules as new items in the first
                        // pass. The check for existing line items is not made here, and items
                        // priced 0 get no line item.
                        if (PelneLor.Common.SystemicParameter.GeldMode == 1 && Sitem.Price != 0)
                        {
                            PelneLor.Model.LineItem linemodel = null;
                            linemodel = new PelneLor.Model.LineItem();
                            linemodel.OrderId = orderId;
                            linemodel.ProductID = Convert.ToInt32(Sitem.ProductId);
                            linemodel.ProductName = Sitem.ProductName;
                            linemodel.UnitPrice = Sitem.Price;
                            linemodel.Quantity = Sitem.Quantity;
                            linemodel.ProIntegral = Sitem.Integral;
                            linemodel.NeedDummyMoney = 0;
                            linemodel.NeedIntegral = 0;

                            linemodel.MarketPrice = Sitem.MarckerPricr;
                            linemodel.ShopPrice = Sitem.Price;
                            //创建订单详情
                            LBll.Create(linemodel);


                        }
                        else
                        {
                            //邮购商品
                            if (SMTID.ToString() == "0")
                            {
                                if (Sitem.PutoutTyID == 0 && Sitem.Price != 0)
                                {
                                    PelneLor.Model.LineItem linemodel = null;
                                    linemodel = new PelneLor.Model.LineItem();
                                    linemodel.OrderId = orderId;
                                    linemodel.ProductID = Convert.ToInt32(Sitem.ProductId);
                                    linemodel.ProductName = Sitem.ProductName;
                                    linemodel.UnitPrice = Sitem.Price;
                                    linemodel.Quantity = Sitem.Quantity;
                                    linemodel.ProIntegral = Sitem.Integral;
                                    linemodel.NeedDummyMoney = 0;
                                    linemodel.NeedIntegral = 0;

                                    linemodel.MarketPrice = Sitem.MarckerPricr;
                                    linemodel.ShopPrice = Sitem.Price;

                                    //创建订单详情
                                    LBll.Create(linemodel);


                                }
                            }
                            else //营销商品
                            {
                                if (Sitem.PutoutID.ToString() == SMID && Sitem.PutoutTyID.ToString() == SMTID && Sitem.Price != 0)
                                {
                                    PelneLor.Model.LineItem linemodel = null;
                                    linemodel = new PelneLor.Model.LineItem();
                                    linemodel.OrderId = orderId;
                                    linemodel.ProductID = Convert.ToInt32(Sitem.ProductId);
                                    linemodel.ProductName = Sitem.ProductName;
                                    linemodel.UnitPrice = Sitem.Price;
                                    linemodel.Quantity = Sitem.Quantity;
                                    linemodel.ProIntegral = Sitem.Integral;
                                    linemodel.NeedDummyMoney = 0;
                                    linemodel.NeedIntegral = 0;

                                    linemodel.MarketPrice = Sitem.MarckerPricr;
                                    linemodel.ShopPrice = Sitem.Price;
                                    //创建订单详情
                                    LBll.Create(linemodel);
                                }
                            }
                        }

                        //其他卖家的商品不在本订单中，留在购物车
                        if (PelneLor.Common.SystemicParameter.GeldMode != 1 && (SMTID.ToString() == "0" ? Sitem.PutoutTyID != 0 : (Sitem.PutoutID.ToString() != SMID || Sitem.PutoutTyID.ToString() != SMTID)))
                        {
                            // Items from other sellers skip the stock change and the cart delete,
                            // so they stay in the cart. Under GeldMode 1 no item is skipped.
                            continue;
                        }
                        // Stock drops by the cart quantity for every item kept, including items
                        // priced 0.
                        pro.Amend(Convert.ToInt32(Sitem.ProductId), "Pro_Stock", Sitem.Quantity, "-");
                        #region 清除数据
                        //删除购物车中该商品的信息
                        string sql = "DELETE FROM PelneLor_Cart WHERE ProductId = @ProductId AND UniqueID IN (SELECT UniqueID FROM PelneLor_Profiles WHERE Username = @Username AND ApplicationName = @ApplicationName)";
                        // Removes every cart row of this product for the current profile user and
                        // application, using parameters rather than text built into the SQL.
                        SqlParameter[] par = new SqlParameter[]{
                new SqlParameter("@ProductId",System.Data.SqlDbType.VarChar,10),
                new SqlParameter("@Username",Context.Profile.UserName),
                new SqlParameter("@ApplicationName",System.Web.Profile.ProfileManager.ApplicationName)
                };
                        // ProductId is bound as a VarChar of size 10.
                        par[0].Value = Sitem.ProductId;
                        SqlHelper.ExecuteNonQuery(PelneLor.SQLProfileDAL.Configuration.ConnectionString, CommandType.Text, sql, par);
                        #endregion
                    }

                }
                // The redirect ends the response once all cart items have been handled.
                Response.Redirect("PaymentPage.aspx?OrdersID=" + orderId, true);
                #endregion
            }
        }

        /// <summary>
        /// Returns one unit of a product's weight. Unit code "0" divides Pro_Weight by 1000, so 500
        /// becomes 0.5; any other code returns Pro_Weight unchanged.
        /// </summary>
        protected decimal wieht(int id)
        {
            PelneLor.BLL.Product pro = new PelneLor.BLL.Product();
            List<PelneLor.Model.Product> attribute = pro.GetId(id);
            //判断产品是否存在
            //重量
            if (attribute.Count > 0)//获取产品的
            {
                //判断该产品是用kg还是g
                if (attribute[0].Pro_WeightUnit.ToString() == "0")//千克(kg)
                {
                    return Convert.ToDecimal(attribute[0].Pro_Weight) / 1000;
                }
                else//克(g)
                {
                    return Convert.ToDecimal(attribute[0].Pro_Weight);
                }
            }
            else
            {
                // An unknown product adds no weight.
                return 0;
            }
        }
        /// <summary>
        /// 清除临时订单
        /// </summary>
        /// <param name="userID"></param>
        private void ClearTemporarily(int userID)
        {
            // Deletes the temporary records for userID by passing a model holding only UserID_tm;
            // any exception is swallowed.
            PelneLor.BLL.Temporarily temporarily = new PelneLor.BLL.Temporarily();
            PelneLor.Model.Temporarily temporarilyModel = new PelneLor.Model.Temporarily();
            temporarilyModel.UserID_tm = userID;
            try
            {
                temporarily.Delete(temporarilyModel, true);
            }
            catch { }
        }
    }
}
