/*
 * Redeems a recharge card for the logged-in member. The member must have a non-empty Session
 * MemberID. The card is looked up by number together with the encoded form of the entered
 * password. Expired cards, cards with release status 2, and cards that already carry a user name
 * are rejected with an error page. A valid card adds its price to the member's fSurplusCapital and
 * logs an income record. It then stamps the card with the member name and status 1, and shows a
 * success page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TryCode;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;
using System.Collections.Generic;
using Shop.Web.UI;

namespace PelneLor.Web.Membercenter
{
    public partial class chongzhiChengGong : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BasePage bp = new BasePage();
            if (Session["MemberID"] == null)
            {
                // Response.Redirect with one argument ends the response, so nothing below runs for
                // an anonymous visitor.
                Response.Redirect("../Default.aspx");
            }
            else
            {
                if (string.IsNullOrEmpty(Session["MemberID"].ToString()))
                {
                    Response.Redirect("../Default.aspx");
                }
            }

            if (!this.IsPostBack)
            {
                SymmetricMethod sm = new SymmetricMethod();
                // cardNum and cardPwd must both be in the request. A missing one makes the
                // ToString call throw.
                string cardNum = WebUtility.replaceStr(Request.Params["cardNum"].ToString());
                string cardPwd = WebUtility.replaceStr(Request.Params["cardPwd"].ToString());
                // The lookup compares the encoded form of the entered password. An empty password
                // is passed through unchanged.
                string deCodeString = !string.IsNullOrEmpty(cardPwd) ? sm.EnCode(cardPwd) : cardPwd;
                BLL.OrderCard orClass = new BLL.OrderCard();
                // Both values are wrapped in quotes, with their single quotes doubled, because
                // GetListByColumn receives them as literal text.
                List<PelneLor.Model.OrderCard> orlist = orClass.GetListByColumn("OCW_CardNumber", "'" + cardNum.Replace("'", "''") + "'", "OCW_Password", "'" + deCodeString.Replace("'", "''") + "'");
                if (orlist.Count > 0)
                {
                    // A card is refused when its expiration date is already past or its release
                    // status is 2.
                    if ((orlist[0].OCW_ExpirationDate < DateTime.Now) || Convert.ToInt32(orlist[0].OCW_WhetherRelease) == 2)
                    {
                        bp.PageError("充值失败！此卡已失效或已售出！", "rechargeable.aspx");
                        Response.End();
                    }
                    // An empty OCW_UserName marks an unused card. A card that already has a name
                    // goes to the error branch.
                    if (string.IsNullOrEmpty(orlist[0].OCW_UserName))
                    {
                        try
                        {
                            BLL.MemberInfo bllMember = new BLL.MemberInfo();
                            List<PelneLor.Model.MemberInfo> memberkList = bllMember.GetListByColumn("UID", Convert.ToInt32(Session["MemberID"]));
                            // The new balance is the old balance plus the card price. For example,
                            // 50.00 plus a 100 card gives 150.00. The member record must exist,
                            // because memberkList[0] is read without a check.
                            bllMember.Amend(Convert.ToInt32(Session["MemberID"]), "fSurplusCapital", Convert.ToDecimal(memberkList[0].fSurplusCapital) + Convert.ToDecimal(orlist[0].OCW_Price));
                            PelneLor.BLL.UserInAndExp bllIn = new PelneLor.BLL.UserInAndExp();
                            PelneLor.Model.UserInAndExp mode = new PelneLor.Model.UserInAndExp();
                            mode.UserID = Convert.ToInt32(Session["MemberID"]);
                            mode.AdsumMoneyDate = DateTime.Now;
                            mode.AdsumMoney = Convert.ToDecimal(orlist[0].OCW_Price);
                            mode.PresentTicket = Convert.ToDecimal(0);
                            mode.RemitJoinMode = 2;
                            mode.RemitJoinBank = "";
                            mode.Remark = "会员" + Session["MemberName"] + "向账户充" + orlist[0].OCW_Price + "元.";
                            mode.InformMode = "";
                            mode.BosomNote = "会员" + Session["MemberName"] + "向账户充" + orlist[0].OCW_Price + "元.";
                            mode.NoteDate = DateTime.Now;
                            mode.NoteName = Session["MemberName"].ToString();
                            mode.incomeAndExpStatus = 0;
                            mode.Status = 0;
                            // Logs the recharge as an income entry carrying the member, the
                            // amount, the date and a text remark.
                            bllIn.Add(mode);
                            // Writes the member name and status 1 onto the card, which makes the
                            // user-name check above refuse the same card next time.
                            orClass.Amend("OCW_UserName", Session["MemberName"], "OCW_WhetherRelease", 1, Convert.ToInt32(orlist[0].OCW_ID));
                            bp.PageRight(Session["MemberName"] + "成功充值" + orlist[0].OCW_Price + "元.", "rechargeable.aspx");

                        }
                        catch (Exception ex)
                        {
                            // Rethrows any failure from the balance, log or card updates to the
                            // caller.
                            throw ex;
                        }
                    }
                    else
                    {
                        bp.PageError("充值失败！此卡以使用不正确！", "rechargeable.aspx");
                        Response.End();
                    }
                }
                else
                {
                    bp.PageError("充值失败！卡号或者密码不正确！", "rechargeable.aspx");
                    Response.End();
                }
            }
        }
    }
}
