/*
 * Serves the order-submission page and also answers its own script's POST calls. On a non-postback
 * request it loads the system parameters and, when anonymous buying is off, sends guests to the
 * login page. It then checks which form keys arrived next to Option: PrID, then ProPutoutTyID with
 * OrderID, then strID, then OrderID alone. The first combination that matches picks the handler,
 * which writes raw text and ends the response. With no match it renders the page template.
 * Whetherexecute checks the profile's shopping cart against the order's line items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Model;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.TemplateAction;

namespace PelneLor.Web.Membercenter
{
    public partial class submitOrder : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        { 
            if (!IsPostBack)
            {
                // Must run before WhetherAllowBuyPro is read, so the setting holds the stored
                // value.
                SystemicParameter.SystemicParameters();
                //判断是否允许匿名购物
                if (SystemicParameter.WhetherAllowBuyPro == 0)
                {
                    if (Session["MemberID"] == null)
                    {
                        // This Redirect overload ends the request, so a guest gets no data from
                        // the branches below.
                        Response.Redirect("../login.aspx");
                    }
                }

               
                // The branches are tested in order, so a post with Option=Consignee and a PrID
                // lands here, while one with ProPutoutTyID and OrderID but no PrID reaches the
                // second branch, which takes the consignee ID from ProPutoutTyID.
                if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["PrID"] != null && !Request.Form["PrID"].Trim().Equals(""))
                {//省市区
                    string txts = Request.Form["Option"].Trim();
                    string idsx = Request.Form["PrID"].Trim();

                    if (txts == "Province")
                    {//省
                        string province_id = idsx;
                        Provinces_City(province_id);
                    }
                    if (txts == "Citys")
                    {//市
                        string city_id = idsx;
                        Provinces_Borough(city_id);
                    }
                    if (txts == "Consignee")
                    {//收货人信息
                        Response.Write(PelneLor_OrdersInfo.ConsigneeInfo(idsx));
                    }
                    // Ending here keeps the page template from being appended to the fragment the
                    // script expects.
                    Response.End();
                }
                else if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ProPutoutTyID"] != null && !Request.Form["ProPutoutTyID"].Trim().Equals("") && Request.Form["OrderID"] != null && !Request.Form["OrderID"].Trim().Equals(""))
                {//积分
                    string txts = Request.Form["Option"].Trim();
                    string proptyid = Request.Form["ProPutoutTyID"].Trim();//允许使用积分的
                    string propid = Request.Form["ProPutoutID"].Trim();//所有产品

                    string delProductsId = Request.Form["OrderID"].Trim();//删除了商品（不参与计算）
                    if (txts == "Integral")
                    {
                        Response.Write(PelneLor_OrdersInfo.IntegralBalance(proptyid, propid, delProductsId));//积分
                    }
                    if (txts == "DummyMoney")
                    {
                        Response.Write(PelneLor_OrdersInfo.DummyMoneyBalance(proptyid, propid, delProductsId));//虚拟币
                    }
                    if (txts == "Consignee")
                    {//收货人信息
                        Response.Write(PelneLor_OrdersInfo.ConsigneeInfo(proptyid));
                    }
                    Response.End();
                }
                else if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["strID"] != null && !Request.Form["strID"].Trim().Equals(""))
                {//积分、虚拟币
                    string txts = Request.Form["Option"].Trim();
                    string idsx = Request.Form["strID"].Trim();
                    if (txts == "IntegralPro")
                    {
                        Response.Write(PelneLor_OrdersInfo.reIntegral(idsx));
                    }
                    else if (txts == "DummyMoneyPro")
                    {
                        Response.Write(PelneLor_OrdersInfo.reDummyMoney(idsx));
                    }
                    else if (txts == "Whetherexecute")
                    {//可否全部用积分、虚拟币支付
                        Response.Write(Whetherexecute(idsx));
                    }
                    Response.End();
                }
                else if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["OrderID"] != null && !Request.Form["OrderID"].Trim().Equals(""))
                {//支付
                    string txts = Request.Form["Option"].Trim();
                    string idsxc = Request.Form["PaymentID"].Trim();
                    string ideu = Request.Form["OrderID"].Trim();
                    // This message doesn't end the branch; the Option checks below still run.
                    if (idsxc == string.Empty)
                    {
                        Response.Write("请择选支付商品！");
                    }
                    if (txts == "PaymentIntegral")
                    {
                        // Payment needs a logged-in member; otherwise an empty string is written.
                        if (Session["MemberID"] != null)
                        {
                            Response.Write(PelneLor_OrdersInfo.PaymentIntegral(ideu, idsxc));
                        }
                        else
                        {
                            Response.Write("");
                        }
                    }
                    else if (txts == "PaymentDummyMoneys")
                    {
                        if (Session["MemberID"] != null)
                        {
                            Response.Write(PelneLor_OrdersInfo.PaymentDummyMoney(ideu, idsxc));
                        }
                        else
                        {
                            Response.Write("");
                        }
                    }
                    Response.End();
                }
                else
                {//加载模板信息
                    string MeTyId = Request.QueryString["MeTyId"];
                    string MeId = Request.QueryString["MeId"];
                    AjaxPro.Utility.RegisterTypeForAjax(typeof(submitOrder));
               
                    System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
                    dic.Add("MemberID", Convert.ToString(Session["MemberID"]));

                    //获取模板数据
                    string TemplateInfo = PelneLor_TemplateReplace.GetAnalysisContent(7, 9);
                    // Rendered only when none of the form-key branches matched.
                    Response.Write(TemplateInfo.ToString());
                }
            }
        }

        //加载相应省市
        private void Provinces_City(string idstr)
        {
            // The empty first argument is passed unchanged to PelneLor_OrdersInfo.Provinces_City
            // along with the province ID.
            Response.Write(PelneLor_OrdersInfo.Provinces_City("", idstr));
        }
        //所有区县
        private void Provinces_Borough(string idstr)
        {
            Response.Write(PelneLor_OrdersInfo.Provinces_Borough("", idstr));
        }

        public string checkYoufei(string pwd)
        {
            return "";
        }


        public string addYoufei(string pwd)
        {
            return "";
        }
        //是否可全部使用积分、虚拟币支付
        private string Whetherexecute(string OrdersID)
        {
            // The cart comes from the profile, not from the database.
            ProfileCommon profile = new ProfileCommon(); //读取session中的数据
            PelneLor.BLL.LineItem lineitem = new PelneLor.BLL.LineItem();
            // The result is "true" only when the cart has at least one item and LineItem holds
            // rows for OrdersID, since that check runs on the first item before any price is
            // looked at; an empty cart or an order without line items gives "false".
            ICollection<CartItemInfo> buylist = profile.ShoppingCart.CartItems;         
            string txt = "false";
            foreach (CartItemInfo items in buylist)
            {
                List<PelneLor.Model.LineItem> linelist = lineitem.GetListByColumn("OrderId", OrdersID);
                if (linelist.Count > 0)
                {
                    return txt = "true";
                }
                if (items.Price != 0)
                {
                    return txt = "false";
                }
            }
            return txt;
        }
    }
}
