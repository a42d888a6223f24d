/*
 * Adds prepaid cards, either one card from the card number and password boxes or many cards from a
 * batch text box, after a chain of required-field checks. Button1_Click reads the shared form
 * values once. In single mode it rejects a duplicate card number or password with an error page
 * and ends the request; batch mode silently skips duplicates and lines it cannot split. Every card
 * is written through the same data model instance, refilled before each Create, and the click ends
 * with a success page that links to CardList.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Collections.Generic;
using PelneLor.Model;
using PelneLor.BLL;
using PelneLor.DBUtility;
using TryCode;


namespace PelneLor.Web.Admin.OrderCard
{
    public partial class Card : System.Web.UI.Page
    {
        /// <summary>
        /// One model is reused for every card created in a click; each Create receives the same
        /// object after its fields are overwritten.
        /// </summary>
        PelneLor.Model.OrderCard data = new PelneLor.Model.OrderCard();
        PelneLor.BLL.OrderCard datad = new PelneLor.BLL.OrderCard();
        /// <summary>
        /// Created with the page so both the permission check and the click handler can show error
        /// and result pages.
        /// </summary>
        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        protected void Page_Load(object sender, EventArgs e)
        {
            SelectProduct1.DsType = "7";
            // The add-data permission for this page's code is checked on every load, postbacks
            // included.
            if (!PowerTree.PowerPass.isPass("008005002", PowerTree.PowerControl.Const_Power_AddData))
            {
                bp.PageError("对不起，你没有添加该项的权限！", "../index.aspx");
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {

            // SymmetricMethod supplies EnCode, which here only forms the password value used in
            // the duplicate lookup.
            SymmetricMethod my = new SymmetricMethod();
            string type = rbCardType.SelectedValue.ToString();

            string cardNumber = tbCardNumber.Text.ToString();
            string password = tbPassword.Text.ToString();
            string BusinessAgent = tbBusinessAgent.Text.ToString();
            // Checks run in order and stop at the first empty field, clearing each earlier
            // message, so only one error label shows at a time. Card number and password are
            // required even in batch mode.
            if (cardNumber.Equals(""))
            {
                Label6.Text = "*卡号不能为空！";
                return;
            }
            else
            {
                Label6.Text = "";
                if (password.Equals(""))
                {
                    Label7.Text = "*密码不能为空！";
                    return;
                }
                else
                {
                    Label7.Text = "";
                    if (tbFaceValue.Text.ToString().Equals(""))
                    {
                        Label8.Text = "*充值卡面值不能为空！";
                        return;
                    }
                    else
                    {
                        Label8.Text = "";
                        if (tbPoint.Text.ToString().Equals(""))
                        {
                            Label9.Text = "*充值卡点数、资金或有效期不能为空！";
                            return;
                        }
                        else
                        {
                            Label9.Text = "";
                            if (tbprice.Text.ToString().Equals(""))
                            {
                                Label10.Text = "*充值卡售价不能为空！";
                                return;
                            }
                            else
                            {

                                Label10.Text = "";

                                // Face value, points text and unit, together with the expiration
                                // date and price read below, are shared by every card this click
                                // creates.
                                decimal? faceValue = decimal.Parse(tbFaceValue.Text.ToString());
                                string point = Convert.ToString(tbPoint.Text.ToString());
                                string unit = ddty.SelectedValue;
                                DateTime? cardtime = null;
                                string str = string.Empty;
                                string root = string.Empty;
                                // A posted rgFS of "1" selects single mode; any other value
                                // selects batch mode.
                                if (Request.Params["rgFS"].ToString() == "1")
                                {
                                    try
                                    {


                                        // An empty date picker leaves the expiration null.
                                        if (!tbExpirationDate.isEmpty)
                                        {
                                            cardtime = ((System.DateTime?)tbExpirationDate.Date);
                                        }
                                        data.OCW_Type = type;
                                        data.OCW_WhetherSale = Convert.ToInt32(Request.Params["rgPro"]);
                                        // When rgPro is "1" a product must be chosen. An empty PID
                                        // or "0" sets the Label2 message and returns before
                                        // anything is saved; for any other rgPro the card has no
                                        // product.
                                        if (Request.Params["rgPro"].ToString() == "1")
                                        {
                                            if (SelectProduct1.PID.ToString() != string.Empty && SelectProduct1.PID.ToString() != "0")
                                            {
                                                data.Pro_ID = Convert.ToInt32(SelectProduct1.PID.ToString());
                                            }
                                            else
                                            {
                                                Label2.Text = "该项必填。";
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            data.Pro_ID = (int?)null;
                                        }
                                        // Duplicates are looked up by card number and by the
                                        // EnCode output of the password. An empty password is
                                        // passed through unchanged.
                                        string pass = !string.IsNullOrEmpty(password) ? my.EnCode(password) : password;
                                        List<PelneLor.Model.OrderCard> cardnumbermodel = datad.GetListByColumn("OCW_CardNumber", cardNumber);




                                        if (cardnumbermodel.Count > 0)
                                        {
                                            // Response.End stops the request here by throwing
                                            // ThreadAbortException, which the catch filter lets
                                            // pass rather than wrapping it.
                                            bp.PageError("卡经存在，请确认后再提交！", "Card.aspx");
                                            Response.End();
                                        }

                                        List<PelneLor.Model.OrderCard> ordercardmodel = datad.GetListByColumn("OCW_Password", pass);
                                        if (ordercardmodel.Count > 0)
                                        {
                                            bp.PageError("卡经存在，请确认后再提交！", "Card.aspx");
                                            Response.End();
                                        }


                                        // rgPro feeds both OCW_OCOrPro and OCW_WhetherSale.
                                        // Appearance and WhetherRelease start at 0, and both dates
                                        // are set to now.
                                        data.OCW_OCOrPro = Convert.ToInt32(Request.Params["rgPro"]);
                                        data.OCW_CardNumber = cardNumber;
                                        data.OCW_Password = password;
                                        data.OCW_BusinessAgent = BusinessAgent;
                                        data.OCW_FaceValue = faceValue;
                                        data.OCW_Point = point;
                                        data.OCW_Unit = unit;
                                        data.OCW_Appearance = 0;
                                        data.OCW_ExpirationDate = cardtime;
                                        data.OCW_CreateDate = ((System.DateTime?)DateTime.Now);
                                        data.OCW_UpdateDate = ((System.DateTime?)DateTime.Now);
                                        data.OCW_WhetherRelease = 0;
                                        data.OCW_Price = (decimal?)Convert.ToDecimal(tbprice.Text);
                                        datad.Create(data);

                                    }
                                    catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException))
                                    {
                                        // Any other failure is rethrown as a plain Exception that
                                        // carries only the original message.
                                        throw new Exception(ex.Message);
                                    }
                                    finally
                                    {
                                        // str is set in finally, so it is filled on every path
                                        // that reaches PageRight.
                                        str = "充值卡添加成功!<li><a href=\"Card.aspx\" class=\"list_link\"><b><font color=\"red\">继续添加</font></b></a>&nbsp;</li>";

                                    }

                                }
                                else
                                {
                                    try
                                    {


                                        String ss = "";
                                        String sr = "";
                                        String srcode = "";
                                        // Each line of tbBatch becomes one entry. Carriage returns
                                        // are removed and line feeds turned into commas before
                                        // splitting, so a comma inside a line also splits it.
                                        ss = this.tbBatch.Text.Trim().Replace("\r", "").Replace("\n", ",");
                                        string[] sp = ss.Split(',');
                                        // The separator between card number and password defaults
                                        // to "|" when tbSp is blank.
                                        if (this.tbSp.Text.Trim() != string.Empty)
                                        {
                                            srcode = this.tbSp.Text.Trim();
                                        }
                                        else
                                        {
                                            srcode = "|";
                                        }
                                        for (int i = 0; i < sp.Length; i++)
                                        {
                                            sr = sp[i];
                                            if (sr != string.Empty)
                                            {
                                                // A line is used only when the separator occurs
                                                // after its first character. Empty lines, lines
                                                // without the separator and lines starting with it
                                                // are skipped.
                                                if (sr.IndexOf(srcode) > 0)
                                                {
                                                    // With "|", "A001|p1" becomes "A001,p1", so srss[0]
                                                    // is the card number "A001" and srss[1] the password
                                                    // "p1". Any further fields are ignored.
                                                    var yy = sr.Replace(srcode, ",");
                                                    string[] srss = yy.Split(',');


                                                    if (!tbExpirationDate.isEmpty)
                                                    {
                                                        cardtime = ((System.DateTime?)tbExpirationDate.Date);
                                                    }


                                                    // Card type, sale flag and product are set again for
                                                    // each line from the same form values.
                                                    data.OCW_Type = type;
                                                    data.OCW_WhetherSale = Convert.ToInt32(Request.Params["rgPro"]);
                                                    if (Request.Params["rgPro"].ToString() == "1")
                                                    {
                                                        if (SelectProduct1.PID.ToString() != string.Empty && SelectProduct1.PID.ToString() != "0")
                                                        {
                                                            data.Pro_ID = SelectProduct1.PID;
                                                        }
                                                        else
                                                        {
                                                            Label2.Text = "该项必填。";
                                                            // A missing product stops the batch at the first
                                                            // usable line, before any card is created.
                                                            return;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        data.Pro_ID = (int?)null;
                                                    }

                                                    //密码加密
                                                    string p = !string.IsNullOrEmpty(srss[1]) ? my.EnCode(srss[1]) : srss[1];

                                                    List<PelneLor.Model.OrderCard> cardnumbermodel = datad.GetListByColumn("OCW_CardNumber", srss[0]);
                                                    // Unlike single mode, an existing card number or
                                                    // password skips only this line, and the loop
                                                    // continues with the next.
                                                    if (cardnumbermodel.Count > 0)
                                                    {
                                                        continue;
                                                    }

                                                    List<PelneLor.Model.OrderCard> ordercardmodel = datad.GetListByColumn("OCW_Password", p);
                                                    if (ordercardmodel.Count > 0)
                                                    {
                                                        continue;
                                                    }
                                                    data.OCW_OCOrPro = Convert.ToInt32(Request.Params["rgPro"]);
                                                    data.OCW_CardNumber = srss[0];
                                                    data.OCW_Password = srss[1];
                                                    data.OCW_BusinessAgent = BusinessAgent;
                                                    data.OCW_FaceValue = faceValue;
                                                    data.OCW_Point = point;
                                                    data.OCW_Unit = unit;
                                                    data.OCW_Appearance = 0;
                                                    data.OCW_ExpirationDate = cardtime;
                                                    data.OCW_CreateDate = ((System.DateTime?)DateTime.Now);
                                                    data.OCW_UpdateDate = ((System.DateTime?)DateTime.Now);
                                                    data.OCW_WhetherRelease = 0;
                                                    data.OCW_Price = (decimal?)Convert.ToDecimal(tbprice.Text);
                                                    // Create receives the same instance each time, so
                                                    // every field, including product, expiration and
                                                    // price, is reassigned on each line.
                                                    datad.Create(data);


                                                }

                                            }

                                        }
                                    }
                                    catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException))
                                    {
                                        throw new Exception(ex.Message);
                                    }
                                    finally
                                    {
                                        str = "充值卡添加成功!<li><a href=\"Card.aspx\" class=\"list_link\"><b><font color=\"red\">继续添加</font></b></a>&nbsp;</li>";
                                    }


                                }
                                // Shows the success text with a link to CardList.aspx. This is
                                // reached only when neither mode returned early or threw.
                                bp.PageRight(str, "CardList.aspx");
                            }
                        }
                    }
                }
            }
        }

    }
}
