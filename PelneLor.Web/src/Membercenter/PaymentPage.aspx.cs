/*
 * Shows the payment page for one order. It loads template (4, 2), looks up the order by the
 * OrdersID query value, and fills the {$orderNum$}, {$totolFee$} and {$payMethod$} placeholders.
 * When the order's PaymentType is 2, the order's Payment value is used as the ID of a
 * TerraceManage record. That record's TM_Payment code (2, 1 or 3) picks which online-payment link
 * is built. Each link carries the record's seller, key and account fields together with the order
 * ID and total. On a postback nothing is written.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.TemplateAction;
using PelneLor.Common;

namespace PelneLor.Web.Membercenter
{
    public class PaymentPage : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A missing or empty OrdersID ends the response with an error message before any
                // lookup happens.
                if (Request.QueryString["OrdersID"] == null || string.IsNullOrEmpty(Request.QueryString["OrdersID"]))//жǷίΪ
                {
                    Response.Write("订单号为空");
                    Response.End();
                }
                string HtmlStr = PelneLor_TemplateReplace.GetAnalysisContent(4, 2);
                string str = "";
                PelneLor.BLL.Orders Bll = new PelneLor.BLL.Orders();
                // The cleaned value returned by WebPublic.InputTexts is used both for the lookup
                // and for display.
                string OrdersID =WebPublic.InputTexts( Request.QueryString["OrdersID"]);
                PelneLor.Model.Orders OModel = Bll.GetId(OrdersID);
                if (OModel != null)
                {
                    string PaymentType = OModel.PaymentType.ToString();//֧ʽ
                    // Payment is converted for every order that is found, before PaymentType is
                    // checked.
                    Int32 TID = Convert.ToInt32(OModel.Payment);//֧ID
                    if (PaymentType == "2")//ߵȷ֧
                    {
                        PelneLor.BLL.TerraceManage TBll = new PelneLor.BLL.TerraceManage();
                        PelneLor.Model.TerraceManage TModel = TBll.GetId(Convert.ToInt32(TID));

                        //ȡվַĵַ
                        SystemicParameter.SystemicParameters();
                        // Any TM_Payment value other than 1, 2 or 3 leaves str empty, so
                        // {$payMethod$} is replaced with nothing.
                        switch (TModel.TM_Payment)
                        {
                            case 2:
                                // The "####.##" format drops trailing zeros and rounds to two
                                // places. For example, 120.50 becomes "120.5" and 99.999 becomes
                                // "100".
                                str = "<a  target=\"_blank\" href=\"" + SystemicParameter.DummyList + "payOnLine/Alipay/Default.aspx?Partner=" + TModel.TM_Seller + "&MD5=" + TModel.TM_key + "&proPrice=" + Convert.ToDecimal(OModel.TotalPrice).ToString("####.##") + "&UserID=" + TModel.TM_Account + "&orderID=" + OrdersID + "\"><img src=\"../images/alipay.gif\" border=0></a>";
                                break;
                            case 1:
                                str = "<a  target=\"_blank\" href=\"" + SystemicParameter.DummyList + "payOnLine/tenpay/md5_pay.aspx?YX_ZhangHao=" + TModel.TM_Seller + "&YX_MiYao=" + TModel.TM_key + "&&UserID=" + TModel.TM_Account + "&OrdersID=" + OrdersID + "&Total_fee=" + Convert.ToDecimal(OModel.TotalPrice).ToString("####.##") + "\"><img src=\"../images/caifutong.jpg\" border=0></a>";
                                break;
                            case 3:
                                str = "<a  target=\"_blank\" href=\"" + SystemicParameter.DummyList + "payOnLine/chinabank/Send.aspx?key=" + TModel.TM_Seller + "&v_mid=" + TModel.TM_key + "&UserID=" + TModel.TM_Account + "&v_amount=" + Convert.ToDecimal(OModel.TotalPrice).ToString("####.##") + "&v_oid=" + OrdersID + "\"><img src=\"../images/chinabank.gif\" border=0></a>";
                                break;
                        }
                    }
                }

                HtmlStr = HtmlStr.Replace("{$orderNum$}", OrdersID);
                // When no order is found, the fee and the payment link are empty, but the
                // requested order number is still shown.
                HtmlStr = HtmlStr.Replace("{$totolFee$}", (OModel != null ? Convert.ToDecimal(OModel.TotalPrice).ToString("####.##") : ""));
                HtmlStr = HtmlStr.Replace("{$payMethod$}", str);

                Response.Write(HtmlStr);
            }
        }
    }
}
