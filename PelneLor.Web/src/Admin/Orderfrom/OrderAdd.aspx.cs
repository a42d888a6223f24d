/*
 * An admin page for entering an order by hand. Each request registers the page with AjaxPro and
 * checks an order-adding permission code. On first load it fills the delivery and payment
 * dropdowns and builds the province select as raw HTML. City and district selects come from two
 * Ajax methods that return their own select markup. On submit, Button1_Click builds an order from
 * the server controls and the posted Provinces, City and borough values. If an invoice option was
 * posted, it saves an invoice under the same order number, then saves the order.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
using System.Text;
using AjaxPro;
using Shop.Web.UI;
namespace PelneLor.Web.Admin.Orderfrom
{
    public class OrderAdd : System.Web.UI.Page
    {
        protected Label Label1;
        protected PelneLor.Web.Admin.Control.SelectMembers SelUserName;
        protected TextBox tbName;
        protected TextBox tbLinkman;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox tbPhone;
        protected TextBox tbAddress;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox tbZip;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected TextBox tbTel;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox tbFax;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected TextBox tbEmail;
        protected RegularExpressionValidator RegularExpressionValidator5;
        protected DropDownList ddDeliverymode;
        protected TextBox tbCompany;
        protected TextBox tbNumber;
        protected TextBox tbRegionAddress;
        protected TextBox tbRegionTel;
        protected RegularExpressionValidator RegularExpressionValidator4;
        protected TextBox tbPay;
        protected TextBox tbPayNumber;
        protected TextBox tbCompanyName;
        protected DropDownList ddAccount;
        protected TextBox tbDescript;
        protected Button Button1;
        protected Label label;
        /// <summary>
        /// Holds the province select markup built by Provinces(); it stays an empty string when no
        /// rows have Fid 0.
        /// </summary>
        protected string Prvoinces;
        /// <summary>
        /// Shared helper used both for the permission error and for the success message after
        /// saving.
        /// </summary>
        BasePage bp = new BasePage();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registration runs on every request, postbacks included, so the Ajax methods below
            // can be called from client script.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(OrderAdd));
            // The permission code is checked on postbacks as well, not only on the first load.
            if (!PowerTree.PowerPass.isPass("006001002"))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有添加订单的权限！", "../index.aspx");
            }
            // The dropdowns are filled only on the first load, so rebinding does not reset the
            // choices posted back with the form.
            if (!this.IsPostBack)
            {
                Sendmode();
                Provinces();
                Moneymode();
            }
        }
        #region 省市区三级联动
        public void Provinces()
        {
            StringBuilder str = new StringBuilder();
            PelneLor.BLL.Provinces bll = new PelneLor.BLL.Provinces();
            // The top level is the rows whose Fid column is 0; the two Ajax methods query Fid with
            // the id they are given, so Fid acts as the parent link.
            List<PelneLor.Model.Provinces> list = bll.GetListByColumn("Fid", 0);
            if (list.Count > 0)
            {
                // The select's name must stay "Provinces", because Button1_Click reads the posted
                // value by that name.
                str.Append("<select id=\"Provinces\" name=\"Provinces\" onchange=\"Province(this.value)\">");
                str.Append("<option value='' selected>--请选择--</option>");
                foreach (PelneLor.Model.Provinces model in list)
                {
                    str.Append("<option value=" + model.ID + ">" + model.Province_city + "</option> ");
                }
                str.Append("</select>");
            }
            Prvoinces = str.ToString();
        }
        /// <summary>
        /// 市
        /// </summary>
        [AjaxPro.AjaxMethod]
        public string Provinces_City(string idstr)
        {
            StringBuilder str = new StringBuilder();
            PelneLor.BLL.Provinces bll = new PelneLor.BLL.Provinces();
            // Returns the rows whose Fid equals the given id; the select is named "City" so
            // Button1_Click can read it.
            List<PelneLor.Model.Provinces> list = bll.GetListByColumn("Fid", idstr);
            if (list.Count > 0)
            {
                str.Append("<select id=\"City\" name=\"City\" onchange=\"Citys(this.value)\">");
                str.Append("<option value=\"\">--请选择--</option> ");
                foreach (PelneLor.Model.Provinces model in list)
                {
                    str.Append("<option value=" + model.ID + ">" + model.Province_city + "</option> ");
                }
                str.Append("</select>");
            }
            // When the id has no child rows the result is an empty string, so no city select is
            // produced.
            return str.ToString();
        }

        /// <summary>
        /// 区
        /// </summary>
        [AjaxPro.AjaxMethod]
        public string Provinces_Borough(string idstr)
        {

            StringBuilder str = new StringBuilder();
            PelneLor.BLL.Provinces bll = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> list = bll.GetListByColumn("Fid", idstr);
            if (list.Count > 0)
            {
                // Unlike the province and city lists this one has no placeholder option, and every
                // option is marked selected, so in a single select the last option is the one
                // shown and posted.
                str.Append("<select id=\"borough\" name=\"borough\">");
                foreach (PelneLor.Model.Provinces model in list)
                {
                    str.Append("<option value=" + model.ID + " selected>" + model.Province_city + "</option> ");
                }
                str.Append("</select>");
            }

            return str.ToString();
        }
        #endregion
        /// <summary>
        /// 配送方式
        /// </summary>
        protected void Sendmode()
        {
            PelneLor.BLL.PelneLor_Deliver deliver = new PelneLor.BLL.PelneLor_Deliver();
            // Only delivery rows with D_IsUsed=1 are offered; the format call has no arguments and
            // just yields the literal filter.
            string strWhere = string.Format(" D_IsUsed=1");
            DataSet ds = deliver.GetAllList(strWhere);
            // When no delivery mode is in use, the dropdown is left unbound and empty.
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddDeliverymode.DataSource = ds;
                ddDeliverymode.DataBind();
            }
        }
        /// <summary>
        /// 付款方式
        /// </summary>
        protected void Moneymode()
        {
            PelneLor.BLL.BankAccount acountbll = new PelneLor.BLL.BankAccount();
            PelneLor.BLL.TerraceManage ViableTraceracc = new PelneLor.BLL.TerraceManage();
            List<PelneLor.Model.TerraceManage> traceracc = ViableTraceracc.GetAllPutout();
            int pageCount = 0;
            int totalCount = 0;
            // Only the first page of 20 bank accounts is loaded; the page and total counts are not
            // used afterwards.
            List<PelneLor.Model.BankAccount> acoonts = acountbll.GetAll(1, 20, out pageCount, out totalCount);
            if (acoonts.Count > 0)
            {
                foreach (PelneLor.Model.BankAccount Bac in acoonts)
                {
                    // Each value packs the payment type and the record id as "type|id", which
                    // Button1_Click splits apart again.
                    ddAccount.Items.Add(new ListItem(Bac.BC_Bankac.ToString(), "1|" + Bac.BC_Id.ToString()));//1 银行汇款，同会员中心 getOrders 的 PaymentType
                }
            }
            if (traceracc.Count > 0)
            {
                foreach (PelneLor.Model.TerraceManage TM in traceracc)
                {
                    ddAccount.Items.Add(new ListItem(TM.TM_name.ToString(), "2|" + TM.TM_ID.ToString()));//2 在线支付
                }
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            PelneLor.BLL.Orders bll = new PelneLor.BLL.Orders();
            PelneLor.Model.Orders model = new PelneLor.Model.Orders();
            PelneLor.Model.OrderInvoice modelInvoice = new PelneLor.Model.OrderInvoice();
            PelneLor.Common.OrderNumber num = new PelneLor.Common.OrderNumber();
            // The same generated number is used for the order and for its invoice, which links the
            // two records.
            string Num = num.OrderID;
            model.OrderId = Num;
            model.ShopDate = DateTime.Now;
            model.OrderDate = DateTime.Now;
            model.UserId = SelUserName.UID.ToString();
            model.ConsigneeRealName = tbName.Text;
            model.ConsigneeName = tbLinkman.Text;
            model.ConsigneePhone = tbPhone.Text;
            // The three posted ids are joined with commas; a missing select gives an empty part,
            // for example "12,," when only a province was chosen.
            model.ConsigneeProvince = Request.Form["Provinces"] + "," + Request.Form["City"] + "," + Request.Form["borough"];
            model.ConsigneeAddress = tbAddress.Text;
            model.ConsigneeZip = tbZip.Text;
            model.ConsigneeTel = tbTel.Text;
            model.ConsigneeFax = tbFax.Text;
            model.ConsigneeEmail = tbEmail.Text;
            model.Courier = ddDeliverymode.SelectedValue.ToString();
            // For a value of "2|7", pay is ["2","7"], so Payment is "7" and PaymentType is 2. A
            // value with no '|' becomes the Payment as a whole and gets PaymentType 0.
            string[] pay = ddAccount.SelectedValue.ToString().Split('|');
            model.Payment = pay[pay.Length - 1];
            model.PaymentType = pay.Length > 1 ? Convert.ToInt32(pay[0]) : 0;
            // The invoice is built only when rbInvoice was posted with a non-empty value. A
            // non-numeric value there throws at the conversion below.
            if (Request.Form["rbInvoice"] != string.Empty && Request.Form["rbInvoice"] != null)
            {
                modelInvoice.OrderId = Num;
                modelInvoice.InvoiceType = Convert.ToInt32(Request.Form["rbInvoice"]);
                modelInvoice.InvoiceRise = tbCompanyName.Text;
                // If rbInvoiceTitle was not posted, Convert.ToInt32 of null yields 0.
                modelInvoice.InvoicePerAndCom = Convert.ToInt32(Request.Form["rbInvoiceTitle"]);
                modelInvoice.CompanyName = tbCompany.Text;
                modelInvoice.TaxpayerNumber = tbNumber.Text;
                modelInvoice.RegionAddress = tbRegionAddress.Text;
                modelInvoice.RegionTel = tbRegionTel.Text;
                modelInvoice.AccountBack = tbPay.Text;
                modelInvoice.BackNumber = tbPayNumber.Text;
                PelneLor.BLL.OrderInvoice InvoiceBll = new PelneLor.BLL.OrderInvoice();
                // The invoice is written before the order, so it is already stored if the order
                // insert below returns 0 or less.
                InvoiceBll.Create(modelInvoice);
            }
            model.Remark = tbDescript.Text;
            // The success message and redirect happen only when Create returns a positive number;
            // otherwise the page gives no message.
            if (bll.Create(model) > 0)
            {
                bp.PageRight("订单添加成功.", "orderList.aspx");
            }
        }
    }
}
