/*
 * Edits one stored card record through a form. On the first request, Page_Load loads the record
 * named by the ID query value, fills the controls, and keeps the ID, card number and password in
 * ViewState. On submit, Button1_Click rebuilds an OrderCard model from the controls and hands it
 * to Amend. The sale mode m is 1 when RadioButton1 (product-linked) is checked and 2 otherwise.
 * Page fields are recreated on every request, so Page_Load re-derives m from the radio state on
 * postback, before the click and change handlers run. The page checks read-write permission on
 * code 008005004.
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
using PelneLor.Common;
using Shop.Web.UI;
using System.Collections.Generic;
namespace PelneLor.Web.Admin.OrderCard
{
    public class CardModify : System.Web.UI.Page
    {
        protected Label Label1;
        protected RadioButtonList rbCardType;
        protected RadioButton RadioButton1;
        protected RadioButton RadioButton2;
        protected HtmlTableRow OptionProduct;
        protected PelneLor.Web.Admin.Control.SelectProduct SelectProduct1;
        protected Label Label2;
        protected TextBox tbCardNumber;
        protected Label Label3;
        protected TextBox tbPassword;
        protected Label Label4;
        protected TextBox tbFaceValue;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected RegularExpressionValidator RegularExpressionValidator_jf;
        protected TextBox tbPoint;
        protected DropDownList ddty;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox tbprice;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected RegularExpressionValidator RegularExpressionValidator5;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected CustomControls.DatePicker tbExpirationDate;
        protected TextBox tbBusinessAgent;
        protected Button Button1;
        protected Label label;

        /// <summary>
        /// A fresh model on each request, filled field by field in Button1_Click and passed to
        /// Amend.
        /// </summary>
        PelneLor.Model.OrderCard data = new PelneLor.Model.OrderCard();
        PelneLor.BLL.OrderCard datad = new PelneLor.BLL.OrderCard();
        BasePage bp = new BasePage();
        /// <summary>
        /// Written to OCW_OCOrPro. It starts at 1 and is set again from the radio buttons on every
        /// postback.
        /// </summary>
        int m = 1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("008005004", PowerTree.PowerPanel.PowerType.读写))
                bp.PageError("对不起，你没有编辑此项的权限！", "../index.aspx");

            if (!IsPostBack)
            {
                if (Request["ID"] != string.Empty && Request["ID"] != null)
                {
                    // The ID must parse as an integer and match a record, because the first result
                    // is read directly and supplies every field below.
                    List<PelneLor.Model.OrderCard> lo = datad.GetId(Convert.ToInt32(Request["ID"].Trim()));
                    PelneLor.BLL.Product pd = new PelneLor.BLL.Product();
                    List<PelneLor.Model.Product> lp;
                    // The product name is shown only when Pro_ID is set and the product lookup
                    // returns at least one row.
                    if (lo[0].Pro_ID != null)
                    {
                        lp = pd.GetId(Convert.ToInt32(lo[0].Pro_ID.ToString()));
                        if (lp.Count != 0)
                        {
                            SelectProduct1.PName = lp[0].ProC_Name;
                        }
                    }
                    SelectProduct1.DsType = "7";//添加来源：在线充值卡列表
                    ViewState["ID"] = lo[0].OCW_ID;
                    rbCardType.SelectedValue = lo[0].OCW_Type.ToString();
                    tbCardNumber.Text = lo[0].OCW_CardNumber;
                    tbPassword.Text = lo[0].JOCW_Password;
                    // The loaded number and password are kept so that the click handler can tell
                    // whether either was edited, and run the duplicate checks only then.
                    ViewState["CardNumber"] = lo[0].OCW_CardNumber;
                    ViewState["Password"] = lo[0].JOCW_Password;
                    tbBusinessAgent.Text = lo[0].OCW_BusinessAgent;
                    tbFaceValue.Text = lo[0].OCW_FaceValue.ToString();
                    tbPoint.Text = lo[0].OCW_Point;
                    ddty.SelectedValue = lo[0].OCW_Unit;
                    // OCW_OCOrPro 1 means product-linked: RadioButton1 is checked and the picker
                    // gets the product ID. Any other value checks RadioButton2 and hides the
                    // product row.
                    if (lo[0].OCW_OCOrPro.ToString() == "1")
                    {
                        RadioButton1.Checked = true;
                        SelectProduct1.PID = Convert.ToInt32(lo[0].Pro_ID);
                    }
                    else
                    {
                        RadioButton2.Checked = true;
                        OptionProduct.Visible = false;
                    }
                    ViewState["OCW_WhetherRelease"] = lo[0].OCW_WhetherRelease;
                    tbprice.Text = lo[0].OCW_Price.ToString();


                }
            }
            else
            {
                //销售方式随所选项回发，m 不跨请求保存
                m = RadioButton1.Checked ? 1 : 2;
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string CardType = rbCardType.SelectedValue.ToString();
            string CardNumber = tbCardNumber.Text.ToString();
            string CardPassword = tbPassword.Text.ToString();
            string BusinessAgent = tbBusinessAgent.Text.ToString();
            // This parse runs before the try block, so text that does not parse throws straight
            // out of the handler rather than through the catch below.
            decimal? FaceValue = Decimal.Parse(tbFaceValue.Text.ToString());
            string Point = Convert.ToString(tbPoint.Text.ToString());
            string ty = ddty.SelectedValue;
            string netstr = string.Empty;
            DateTime? ExpirationDate=null;
            DateTime? UpDate = DateTime.Now;
            try
            {
                // The expiration date stays null when the picker is empty.
                if (!tbExpirationDate.isEmpty)
                {
                    ExpirationDate = tbExpirationDate.Date;
                }
                data.OCW_Type = CardType;
                if (RadioButton1.Checked)
                {
                    data.OCW_WhetherSale = 1;
                    // In product-linked mode a product must be chosen. A PID of "0" puts the
                    // required message in Label2 and returns before anything is saved.
                    if (SelectProduct1.PID.ToString() != string.Empty && SelectProduct1.PID.ToString() != "0")
                        data.Pro_ID = Convert.ToInt32(SelectProduct1.PID);
                    else
                    {
                        Label2.Text = "该项必填。";
                        return;
                    }
                }
                else
                {
                    data.OCW_WhetherSale = 2;
                    data.Pro_ID = null;
                }
                TryCode.SymmetricMethod s = new TryCode.SymmetricMethod();
                // The duplicate checks run only when the number or the password differs from the
                // loaded values. An unchanged card therefore skips them and is not matched against
                // its own row.
                if (ViewState["CardNumber"].ToString() != CardNumber || ViewState["Password"].ToString() != CardPassword)
                {
                    // The password is encoded with SymmetricMethod before the column lookup, so
                    // the search matches the encoded form. An empty password is searched as it is.
                    string strPas = !string.IsNullOrEmpty(CardPassword) ? s.EnCode(CardPassword) : CardPassword;
                    List<PelneLor.Model.OrderCard> lOb = datad.GetListByColumn("OCW_CardNumber", CardNumber);
                    if (lOb.Count > 0)
                    {
                        bp.PageError("卡经存在，请确认后再提交！", "CardList.aspx");
                        // Response.End stops the request by throwing ThreadAbortException. The
                        // filter on the catch below lets that exception pass instead of rewrapping
                        // it.
                        Response.End();
                    }
                    List<PelneLor.Model.OrderCard> lOp = datad.GetListByColumn("OCW_Password", strPas);
                    if (lOp.Count > 0)
                    {
                        bp.PageError("卡经存在，请确认后再提交！", "CardList.aspx");
                        Response.End();
                    }
                }
                // The record ID comes from ViewState, set on first load, not from the query
                // string.
                data.OCW_ID = Convert.ToInt32(ViewState["ID"]);
                data.OCW_OCOrPro = m;
                data.OCW_CardNumber = CardNumber;
                data.OCW_Password = CardPassword;
                data.OCW_BusinessAgent = BusinessAgent;
                data.OCW_FaceValue = FaceValue;
                data.OCW_Point = Point;
                data.OCW_Unit = ty;
                data.OCW_ExpirationDate = ExpirationDate;
                data.OCW_UpdateDate = DateTime.Now;
                data.OCW_Price = Convert.ToDecimal(tbprice.Text);
                datad.Amend(data);

            }
            catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException))
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                // The finally block builds the message even after the early return or a throw.
                // PageRight below is reached only when the try block completes normally.
                netstr = "充值卡：<font color=\"red\">[" + CardNumber + "]</font>&nbsp;&nbsp;修改成功!<li><a href=\"Card.aspx\" class=\"list_link\"><b><font color=\"red\">继续添加</font></b></a>&nbsp;</li>";
            }
            bp.PageRight(netstr, "CardList.aspx");
        }
        /// <summary>
        /// Change handlers run after Page_Load, so they confirm m and show or hide the product row
        /// for the redisplayed form.
        /// </summary>
        protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            m = 1;
            OptionProduct.Visible = true;
        }

        protected void RadioButton2_CheckedChanged(object sender, EventArgs e)
        {
            m = 2;
            OptionProduct.Visible = false;

        }
    }
}
