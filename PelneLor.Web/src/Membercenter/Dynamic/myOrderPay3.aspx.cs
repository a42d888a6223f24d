/*
 * Sends a member from an order to an online payment page. On first load it reads the order ID from
 * the query string and loads that order. It then looks up the payment platform record chosen by
 * payMethod and builds a gateway URL from the platform's seller, key and account values plus the
 * order total and ID. The platform's TM_Payment picks one of three gateway pages, and the finished
 * URL is handed to alert.RedirectUrl.
 */
using System;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.TemplateAction;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace PelneLor.Web.Membercenter.Dynamic
{
    public class myOrderPay3 : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Only a missing OrdersID stops here; an empty value passes on to the order
                // lookup.
                if (Request.QueryString["OrdersID"] == null && string.IsNullOrEmpty(Request.QueryString["OrdersID"]))
                {
                    Response.Write("订单号为空");
                    // Response.End ends the request, so none of the code below runs without an
                    // order ID.
                    Response.End();
                }
                string tmpUrl = "";
                PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
                string id = WebPublic.InputTexts(Request.QueryString["OrdersID"]);
                PelneLor.Model.Orders model = bll.GetId(id);
                // When no order matches, nothing below runs and no redirect is made.
                if (model != null)
                {
                    // A missing payMethod converts to 0; a non-numeric one throws.
                    var payment = Convert.ToInt32(Request["payMethod"]);
                    TerraceManage tbu = new TerraceManage();
                    PelneLor.Model.TerraceManage modeltm = tbu.GetId(Convert.ToInt32(payment));
                    PelneLor.Common.SystemicParameter.SystemicParameters();
                    switch (modeltm.TM_Payment)
                    {
                        case 2:
                            // The "####.##" format keeps at most two decimals and drops trailing
                            // zeros and a leading zero: 12.345 becomes "12.35" and 0.5 becomes
                            // ".5".
                            tmpUrl = SystemicParameter.DummyList + "payOnLine/Alipay/Default.aspx?Partner="
                                 + modeltm.TM_Seller + "&MD5=" + modeltm.TM_key + "&proPrice=" + Convert.ToDecimal(model.TotalPrice).ToString("####.##")
                                 + "&UserID=" + modeltm.TM_Account + "&orderID=" + id;
                            break;
                        case 1:
                            tmpUrl = SystemicParameter.DummyList + "payOnLine/tenpay/md5_pay.aspx?YX_ZhangHao=" + modeltm.TM_Seller + "&YX_MiYao=" + modeltm.TM_key
                                + "&UserID=" + modeltm.TM_Account + "&OrdersID=" + id + "&Total_fee=" + Convert.ToDecimal(model.TotalPrice).ToString("####.##");
                            break;
                        case 3:
                            tmpUrl = SystemicParameter.DummyList + "payOnLine/chinabank/Send.aspx?key="
                              + modeltm.TM_Seller + "&v_mid=" + modeltm.TM_key + "&UserID=" + modeltm.TM_Account
                              + "&v_amount=" + Convert.ToDecimal(model.TotalPrice).ToString("####.##") + "&v_oid=" + id;
                            break;
                        // Any other TM_Payment leaves tmpUrl as it was first set.
                        default:
                            break;
                    }
                    alert.RedirectUrl(tmpUrl);
                }

            }
        }
    }
}
