/*
 * Turns the current shopping cart into a stored order when the page is first requested. Page_Load
 * reads consignee, payment, delivery and invoice fields from Request.Params. It writes one line
 * item per cart entry, then the order row, then an invoice row when one was asked for, all sharing
 * the id from one OrderNumber instance. When a line item, the required consignee fields or the
 * invoice fail, the rows already written for that id are deleted. A request lacking delivery or
 * payment, or with an empty cart, writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Web;
using PelneLor.Common;
using PelneLor.Model;
using PelneLor.BLL;
using PelneLor.Model;


namespace PelneLor.Web.Membercenter.Orders
{
    public partial class getOrders : System.Web.UI.Page
    {
        protected void Page_Load(Object sender,EventArgs e)
        {

            if (!Page.IsPostBack)
            {
              

                PelneLor.Model.Orders ordModel = new PelneLor.Model.Orders();
                PelneLor.Model.OrderInvoice ordInvoice = new PelneLor.Model.OrderInvoice();
                OrderNumber ordNumber = new OrderNumber();
                PelneLor.BLL.Orders ordBll = new PelneLor.BLL.Orders();
                PelneLor.BLL.OrderInvoice ordInvoiceBll = new PelneLor.BLL.OrderInvoice();
                PelneLor.Model.PelneLor_Linkman userModel = new PelneLor.Model.PelneLor_Linkman();

                // Missing contact fields default to empty strings; which of them are mandatory is
                // decided by the check made before the order is created.
                userModel.cConnectName = string.IsNullOrEmpty(Request.Params["userName"]) ? "" : Request.Params["userName"];
                userModel.addr = string.IsNullOrEmpty(Request.Params["userAddr"]) ? "" : Request.Params["userAddr"];
                userModel.zip = string.IsNullOrEmpty(Request.Params["userZip"]) ? "" : Request.Params["userZip"];
                userModel.cConnectPhone = string.IsNullOrEmpty(Request.Params["userPhone"]) ? "" : Request.Params["userPhone"];
                userModel.cMobile = string.IsNullOrEmpty(Request.Params["userMobile"]) ? "" : Request.Params["userMobile"];
                userModel.cConnectFax = string.IsNullOrEmpty(Request.Params["userFax"]) ? "" : Request.Params["userFax"];
                userModel.cEmail = string.IsNullOrEmpty(Request.Params["userEmail"]) ? "" : Request.Params["userEmail"];

                string paymentName = Request.Params["pay"];
                string incComp = string.Empty;
                string inc = string.Empty;
                string incN = string.Empty;
                string incAddr = string.Empty;
                string incPhone = string.Empty;
                string incBank = string.Empty;
                string incBankNum = string.Empty;
                
                string invtype = Request.Params["invType"];
                string invnorType = Request.Params["invT"];
                // The invoice mode sets Orders.Invoice. No invType gives 0 (no invoice), and
                // "普通发票" gives 1 with invoice type 9. Any other non-empty value gives 2 with
                // invoice type 4 and the company tax and bank details.
                if (string.IsNullOrEmpty(invtype))
                {
                    ordModel.Invoice = 0;
                }
                else
                {
                    // 2 is the value kept by the non-ordinary branch; the ordinary branch
                    // overwrites it with 1.
                    ordInvoice.InvoicePerAndCom = 2;
                    if (invtype == "普通发票")
                    {
                        ordModel.Invoice = 1;
                        ordInvoice.InvoiceType = 9;
                        ordInvoice.InvoiceRise = "个人";
                        ordInvoice.InvoicePerAndCom = 1;
                        // For an ordinary invoice, invT "c" switches the heading from personal to
                        // company and records the company name from comp.
                        if (invnorType=="c")
                        {
                            ordInvoice.InvoiceRise="企业";
                            incComp = string.IsNullOrEmpty(Request.Params["comp"])?"":Request.Params["comp"];
                            ordInvoice.CompanyName = incComp;
                        }

                    }
                    else
                    {
                        ordInvoice.InvoiceType = 4;
                        ordModel.Invoice = 2;
                        ordInvoice.InvoiceRise = "企业";
                        inc = Request.Params["inc"];
                        ordInvoice.CompanyName = inc;
                        incN = Request.Params["incN"];//纳税人识别号
                        incAddr = Request.Params["incAddr"];
                        incPhone = Request.Params["incPhone"];
                        incBank = Request.Params["incBank"];
                        incBankNum = Request.Params["incBankNum"];
                    }
                }                
                string transference = Request.Params["Deil"];
                // This is checked before the cart is read, so a request without a delivery or
                // payment method returns without writing anything.
                if (string.IsNullOrEmpty(transference) || string.IsNullOrEmpty(paymentName))
                {
                    return;
                }
                int isSucdess = 0;
                ProfileCommon Pfc = new ProfileCommon();
                //获得订单内容
                ICollection<PelneLor.Model.CartItemInfo> cartItems = Pfc.ShoppingCart.CartItems;
                PelneLor.BLL.LineItem lineItemBll = new PelneLor.BLL.LineItem();
                PelneLor.Model.LineItem lineItemModel = null;
                int isLineSucess = 1;
                decimal totaPrice = 0;
                decimal factPrice = 0;
                if (cartItems.Count > 0)
                {
                    foreach (var item in cartItems)
                    {
                        // The loop stops at the first line item whose Create does not return 1.
                        if (isLineSucess != 1)
                        {
                            break;
                        }
                        lineItemModel = new PelneLor.Model.LineItem();
                        lineItemModel.MarketPrice = item.MarckerPricr;//当前时间价格
                        lineItemModel.OrderId = ordNumber.OrderID;
                        lineItemModel.ProductID = item.ProductId;
                        lineItemModel.ProductName = item.ProductName;
                        lineItemModel.ProIntegral = item.Integral;
                        lineItemModel.Quantity = item.Quantity;
                        lineItemModel.UnitPrice = item.Price;
                        // Example: an item with Price 10, MarckerPricr 12 and Quantity 3 adds 30
                        // to factPrice, which becomes TotalPrice, and 36 to totaPrice, which
                        // becomes FactPrice.
                        totaPrice = totaPrice + item.MarckerPricr * item.Quantity;//实际金额
                        factPrice = factPrice + item.Price * item.Quantity;//标记金额
                        isLineSucess = lineItemBll.Create(lineItemModel);//添加订单产品
                    }
                    // A fresh model carrying only the order id is what every later Delect call
                    // receives.
                    lineItemModel = new PelneLor.Model.LineItem();
                    lineItemModel.OrderId = ordNumber.OrderID;
                    // isSucdess becomes 1 only if every line was created; otherwise Delect is
                    // called and no order row is written.
                    if (isLineSucess != 1)
                    {
                        lineItemBll.Delect(lineItemModel);//删除产品信息                      
                    }
                    else
                    {
                        isSucdess = 1;
                    }
                }
                else
                {
                    // An empty cart ends the request with nothing written.
                    return;
                }

                //添加订单
                ordModel.OrderId = ordNumber.OrderID;
                ordModel.UserId = "2";
                ordModel.ShopDate = DateTime.Now;
                ordModel.OrderDate = DateTime.Now;
                ordModel.ConsigneeRealName = "sampleuser";
                ordModel.ConsigneeName = WebUtility.replaceStr( userModel.cConnectName);//购买姓名
                ordModel.ConsigneePhone = WebUtility.replaceStr(userModel.cMobile);//手机
                ordModel.ConsigneeProvince = WebUtility.replaceStr(Request.Params["addr"]);
                ordModel.ConsigneeAddress = WebUtility.replaceStr(userModel.addr);//取货地址
                ordModel.ConsigneeZip = WebUtility.replaceStr(userModel.zip);//邮编
                ordModel.ConsigneeTel = WebUtility.replaceStr(userModel.cConnectPhone);//取货电话
                ordModel.ConsigneeFax = WebUtility.replaceStr(userModel.cConnectFax);//传真
                ordModel.ConsigneeEmail = WebUtility.replaceStr(userModel.cEmail);//电子邮件
                // The flag depends only on a Parvalue parameter being present, even an empty one;
                // the amount stored is 0 either way.
                ordModel.WhetherCouAndinte = Request.Params["Parvalue"] != null ?" 1": "0";//是否使用优惠卷
                ordModel.ParvalueAndInte = 0;//优惠卷金额
                ordModel.Payment = WebUtility.replaceStr(paymentName);//支付方式
                // PaymentType is 0 when the payment name equals "online" ignoring case, and 1 for
                // any other method.
                ordModel.PaymentType = ordModel.Payment.ToLower().Equals("online")?0:1;
                ordModel.Courier = WebUtility.replaceStr(transference);
                ordModel.TotalPrice = factPrice;//订单总金额
                ordModel.FactPrice = totaPrice;//实际总金额
                // Province, address, zip, phone, fax, payment and courier must all be non-empty
                // after replaceStr; name, mobile and email are not checked. On failure the line
                // items are removed and the request ends.
                if (string.IsNullOrEmpty(ordModel.OrderId)||string.IsNullOrEmpty(ordModel.ConsigneeProvince)||string.IsNullOrEmpty(ordModel.ConsigneeAddress)
                    ||string.IsNullOrEmpty(ordModel.ConsigneeZip)||string.IsNullOrEmpty(ordModel.ConsigneeTel)||string.IsNullOrEmpty(ordModel.ConsigneeFax)
                    ||string.IsNullOrEmpty( ordModel.Payment)||string.IsNullOrEmpty(ordModel.Courier))
                {
                    lineItemBll.Delect(lineItemModel);//删除产品信息
                    return;
                }
                // The invoice detail fields are filled for every mode, but they are only non-empty
                // for the non-ordinary invoice, whose branch read them.
                ordInvoice.OrderId = ordModel.OrderId;
                ordInvoice.TaxpayerNumber = WebUtility.replaceStr(incN);//纳税人识别证号
                ordInvoice.RegionAddress = WebUtility.replaceStr(incAddr);
                ordInvoice.RegionTel = WebUtility.replaceStr(incPhone);
                ordInvoice.AccountBack = WebUtility.replaceStr(incBank);//开户银行
                ordInvoice.BackNumber = WebUtility.replaceStr(incBankNum);//帐户号

                bool isInvSend = false;
                int iSsucdess;
                if (isSucdess == 1)
                {                    
                    iSsucdess = ordBll.Create(ordModel);//添加订单
                    if (iSsucdess > 0)
                    {
                        // The invoice row is written only when an invoice mode was chosen and the
                        // order row was created. If it fails, both the line items and the order
                        // are deleted.
                        if (ordModel.Invoice != 0)//发票信息
                        {
                            int isInv = ordInvoiceBll.Create(ordInvoice);
                            if (isInv <= 0)
                            {
                                lineItemBll.Delect(lineItemModel);//删除产品信息
                                ordBll.Delect(ordNumber.OrderID);//删除订单  
                            }
                            else
                            {
                                isInvSend = true;
                            }
                        }
                    }
                }
                // Only the path that stored an invoice ends here without a redirect. Every other
                // path that reaches this point, including an order saved without an invoice, goes
                // to the site's Default.aspx.
                if (isInvSend)
                {

                    return;
                }
               Response.Redirect("../../Default.aspx");
            }
           
        }


    }
}
