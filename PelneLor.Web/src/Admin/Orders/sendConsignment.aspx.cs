/*
 * Records a shipment for one order in the admin area. After a rights check, the page loads the
 * order named in the query string and shows its buyer, price and amount received. It fills the
 * courier list and gives the save button a confirm prompt whose wording depends on whether the
 * order is paid in full. On save, the form values become a Consignment record, the order's
 * OgisticsStatus is set to 通知收货, and the admin is sent to the order's detail page with a success
 * or error message. The order ID is carried across postbacks in view state, while the money totals
 * live only for the current request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;

using System.Collections.Generic;
using System.Data.SqlClient;

namespace PelneLor.Web.Admin.Orders
{
    /// <summary>
    /// Page class for the shipment form; the protected fields are the controls of its markup, which
    /// ASP.NET assigns by matching ID.
    /// </summary>
    public class sendConsignment : System.Web.UI.Page
    {
        protected Label Label2;
        protected Label Label1;
        protected HyperLink myuser;
        protected Label Label6;
        protected Label Label3;
        protected Label Label4;
        protected Label Label5;
        protected Label Label7;
        protected CustomControls.DatePicker getMoneyDate;
        protected DropDownList DropDownList2;
        protected TextBox TextBox6;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox TextBox7;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox TextBox2;
        protected TextBox TextBox5;
        protected CheckBoxList CheckBoxList1;
        protected Button saveInfo;

        /// <summary>
        /// Business-layer objects for the tables this page reads or writes; a new set is created
        /// with each page instance, so none is shared between requests.
        /// </summary>
        PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
        PelneLor.BLL.PelneLor_Deliver deliBll = new PelneLor.BLL.PelneLor_Deliver();
        PelneLor.BLL.Consignment consBll = new PelneLor.BLL.Consignment();
        PelneLor.BLL.RemittanceInfo Remibll = new PelneLor.BLL.RemittanceInfo();
        PelneLor.BLL.PaymentMoney paymbll = new PelneLor.BLL.PaymentMoney();
        PelneLor.BLL.PrepayMoney prepbll = new PelneLor.BLL.PrepayMoney();
        /// <summary>
        /// Created only when an error or success message has to be shown, and null until then.
        /// </summary>
        global::Shop.Web.UI.BasePage bp = null;

        /// <summary>
        /// Kept in ViewState so it survives postbacks; it reads back as an empty string, never
        /// null, when it was never set.
        /// </summary>
        public string orderId { get { return ViewState["orderId"] as string ?? ""; } set { ViewState["orderId"] = value; } }

        /// <summary>
        /// Filled by GoodsMoney and bindOrderInfo; because the page object is rebuilt per request,
        /// these start at zero on every request.
        /// </summary>
        decimal orderPrice = 0M;
        decimal remiPrice = 0M;
        decimal paymPrice = 0M;
        decimal prepPrice = 0M;
          

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without edit rights for this permission code, an error page is shown and the
            // response ends, so no order data is bound.
            if (!PowerTree.PowerPass.isPass("006002011", PowerTree.PowerPanel.PowerType.修改))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有处理发货的权限！", "../index.aspx");
                Response.End();
            }


            // Binding runs on the first request and also on any request that carries a non-empty
            // Event value, postback or not.
            if (this.IsPostBack == false || (Request["Event"] != null && Request["Event"] != ""))
            {
                if (!string.IsNullOrEmpty(Request.QueryString["OrderID"]))
                {
                    // The value returned by replaceStr is what gets stored and used for every
                    // lookup below.
                    orderId = PelneLor.Common.WebUtility.replaceStr(Request.QueryString["OrderID"]);

                    bindOrderInfo(orderId);
                    // An empty value preselects nothing unless a courier's name is itself the
                    // empty string. The confirm script added next runs before the save postback,
                    // so cancelling it stops the save.
                    bindSendMethod(DropDownList2, "");

                    //验证该订单付款情况
                    saveInfo.Attributes.Add("onclick", GoodsMoney(orderId) ? "if(!confirm('你确定录入发货信息吗？')) return false;" : "if(!confirm('该订单未付添，你确定录入发货信息吗？')) return false;");

                }
                else
                {
                    // Without an OrderID the page has no order to work on, so the user goes back
                    // to the order list.
                    Response.Redirect("orderList.aspx");
                }
            }
        }

        /// <summary>
        /// 检测订单是否已付清款项。
        /// </summary>
        /// <returns></returns>
        protected bool GoodsMoney(string orderID)
        {
            // Reads the order and the three money records kept for it; any record that is missing
            // counts as zero.
            List<PelneLor.Model.Orders> list = bll.GetListByColumn("OrderID", orderID);
            PelneLor.Model.RemittanceInfo remiInfo = Remibll.GetModel(orderId);
            PelneLor.Model.PaymentMoney paymInfo = paymbll.GetModel(orderId);
            PelneLor.Model.PrepayMoney prepInfo = prepbll.GetModel(orderId);

            // If the lookup does not return exactly one order, the method returns true, so the
            // plain confirm prompt is used.
            if (list.Count == 1)
            {
                orderPrice = Convert.ToDecimal(list[0].FactPrice);//获取订单的实际成交金额

                remiPrice = Convert.ToDecimal((remiInfo != null ? remiInfo.RemittanceMoney : 0));
                paymPrice = Convert.ToDecimal((paymInfo != null ? paymInfo.GatheringMoney : 0));
                prepPrice = Convert.ToDecimal((prepInfo != null ? prepInfo.PayoutMoney : 0));

                // Example: price 100 with 30 remitted, 50 collected and 0 prepaid sums to 80,
                // below 100, so the result is false; a sum of 100 or more returns true.
                if (remiPrice + paymPrice + prepPrice < orderPrice)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 绑定订单基本信息
        /// </summary>
        /// <param name="orderID"></param>
        private void bindOrderInfo(string orderID)
        {
            // Same lookups and sums as GoodsMoney; the totals it stores are the ones the labels
            // display.
            List<PelneLor.Model.Orders> list = bll.GetListByColumn("OrderID", orderID);
            PelneLor.Model.RemittanceInfo remiInfo = Remibll.GetModel(orderId);
            PelneLor.Model.PaymentMoney paymInfo = paymbll.GetModel(orderId);
            PelneLor.Model.PrepayMoney prepInfo = prepbll.GetModel(orderId);

            // When the order is not found exactly once, every label and text box keeps its markup
            // default.
            if (list.Count == 1)
            {
                orderPrice = Convert.ToDecimal(list[0].FactPrice);//获取订单的实际成交金额

                remiPrice = Convert.ToDecimal((remiInfo != null ? remiInfo.RemittanceMoney : 0));
                paymPrice = Convert.ToDecimal((paymInfo != null ? paymInfo.GatheringMoney : 0));
                prepPrice = Convert.ToDecimal((prepInfo != null ? prepInfo.PayoutMoney : 0));

                // The user ID is converted once and used for both name lookups and for the member
                // page link; a non-numeric value throws here.
                int uid = Convert.ToInt32(list[0].UserId);

                Label1.Text = UserReal(uid);
                myuser.Text = UserName(uid);
                myuser.NavigateUrl = "~/Admin/Consumer/MemberInfo.aspx?Pro_ID=" + uid;
                Label3.Text = list[0].OrderId;
                Label4.Text = orderPrice.ToString();
                // Amount received is the sum of the three payment sources, the same sum GoodsMoney
                // compares with the price.
                Label5.Text = (remiPrice + paymPrice + prepPrice).ToString();
                Label6.Text = list[0].ConsigneeRealName;
                // Courier holds a deliver ID; Deliver turns it into the courier name, or an empty
                // string when no row matches.
                Label7.Text = Deliver(Convert.ToInt32(list[0].Courier));

                TextBox2.Text = list[0].Remark;
                // Prefills TextBox7 with the name of the administrator who is logged in.
                TextBox7.Text = PowerTree.AdministrorManager.Get().AdminName;
            }

        }
        /// <summary>
        /// 获取用户名
        /// </summary>
        /// <param name="UserID">UserID</param>
        /// <returns></returns>
        protected string UserName(int UserID)
        {
            string info = "";
            PelneLor.BLL.UserCommon bll = new PelneLor.BLL.UserCommon();
            // Only one exact match gives a name; zero or several matches return an empty string.
            List<PelneLor.Model.UserCommon> li = bll.GetListByColumn("UID", UserID);
            if (li.Count == 1)
            {
                info = li[0].UserName;
            }
            return info;
        }
        /// <summary>
        /// 获取用户真实姓名
        /// </summary>
        /// <param name="UserID">UserID</param>
        /// <returns></returns>
        protected string UserReal(int UserID)
        {
            string info = "";
            PelneLor.BLL.MemberInfo bll = new PelneLor.BLL.MemberInfo();
            List<PelneLor.Model.MemberInfo> li = bll.GetListByColumn("UID", UserID);
            // Unlike UserName, any positive match count is accepted and the first row's true name
            // is used.
            if (li.Count > 0)
            {
                info = li[0].cTrueName;
            }
            return info;
        }

        protected string Deliver(int id)
        {
            // The int ID is written into the where text; an empty result yields an empty string.
            List<PelneLor.Model.PelneLor_Deliver> model = deliBll.GetList(" D_ID=" + id);
            if (model.Count > 0)
            {
                return model[0].D_Name;
            }
            return string.Empty;
        }

        private void bindSendMethod(DropDownList ddl, string value)
        {
            PelneLor.BLL.Express expressBLL = new PelneLor.BLL.Express();
            List<PelneLor.Model.Express> expressModelLists = expressBLL.GetList();
            if (expressModelLists.Count > 0)
            {
                ListItem MyItem = null;
                // Each company becomes an item with its ID as value and its name as text; an item
                // is selected when its text equals the value passed in.
                foreach (PelneLor.Model.Express Myexpress in expressModelLists)
                {
                    MyItem = new ListItem();
                    MyItem.Value = Myexpress.EX_Id.ToString();
                    MyItem.Text = Myexpress.EX_Name.ToString();
                    if (value == MyItem.Text)
                    {
                        MyItem.Selected = true;
                    }
                    ddl.Items.Add(MyItem);
                }
            }

        }
        protected void saveInfo_Click(object sender, EventArgs e)
        {
            // The order ID comes from the label filled on load, whose text is kept across the
            // postback by view state.
            string orderId = Label3.Text;
            PelneLor.Model.Consignment model = new PelneLor.Model.Consignment();
            model.OrderID = Label3.Text;
            model.UserName = myuser.Text;
            model.ConsignmentDate = getMoneyDate.Date;
            // The company name, not its ID, is what the consignment stores.
            model.ExpressCompany = DropDownList2.SelectedItem.Text;
            model.ExpressOddNumbers = PelneLor.Common.WebUtility.replaceStr(TextBox6.Text);
            // Label6 was filled with the consignee's real name in bindOrderInfo.
            model.ConsignmentPeople = Label6.Text;
            // A remark that is empty after trimming and replaceStr is replaced by a default text
            // that includes the order ID.
            model.Remark = PelneLor.Common.WebUtility.replaceStr(TextBox2.Text.Trim())==string.Empty?"给订单发货。订单号："+orderId:PelneLor.Common.WebUtility.replaceStr(TextBox2.Text.Trim());
            model.BosomNote = PelneLor.Common.WebUtility.replaceStr(TextBox5.Text);
            // Stores the comma-joined texts of the checked notice options.
            model.InformMode = GetInforMode(CheckBoxList1)["txt"];
            model.NoteDate = System.DateTime.Now;
            model.NoteName = PowerTree.AdministrorManager.Get().AdminName;
            model.Received = (int)PelneLor.Common.StatuEnum.OgisticsStatus.通知收货;//发货单据状态为未收货
            model.ConsignmentType = 0;

            // saved turns true only after both writes return, so the finally block shows the
            // success message only in that case.
            bool saved = false;
            try
            {
                // Two separate writes: first the consignment row, then the OgisticsStatus column
                // of the order.
                consBll.Add(model);
                bll.UpdateOrders("OgisticsStatus", (int)PelneLor.Common.StatuEnum.OgisticsStatus.通知收货, orderId);
                saved = true;
            }
            catch (Exception ex)
            {
                bp = new global::Shop.Web.UI.BasePage();
                // On any exception its message is shown, with a link back to the order's detail
                // page.
                bp.PageError(ex.Message, "orderInfo.aspx?OrderID=" + orderId);
            }
            finally
            {
                if (saved)
                {
                    bp = new global::Shop.Web.UI.BasePage();
                    bp.PageRight("发货信息保存成功。", "orderInfo.aspx?OrderID=" + orderId);
                }
            }
        }

        /// <summary>
        /// 获取CheckBoxList所有选中项的值和名称
        /// </summary>
        /// <param name="CbList"></param>
        /// <returns></returns>
        private Dictionary<string, string> GetInforMode(CheckBoxList CbList)
        {
            // Builds comma-joined strings of the checked items. For example, checked items (1,
            // SMS) and (3, Mail) give val "1,3" and txt "SMS,Mail". With nothing checked, both
            // strings are empty.
            string ckAllvalue = string.Empty;
            string ckname = string.Empty;
            foreach (ListItem item in CbList.Items)
            {
                if (item.Selected)
                {
                    ckAllvalue += item.Value + ",";
                    ckname += item.Text + ",";

                }

            }
            Dictionary<string, string> ddl = new Dictionary<string, string>();
            ddl.Add("val", ckAllvalue.TrimEnd(new char[] { ',' }));
            ddl.Add("txt", ckname.TrimEnd(new char[] { ',' }));

            return ddl;

        }
    }
}
