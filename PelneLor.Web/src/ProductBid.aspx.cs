/*
 * Handles two kinds of request for an auction product. A posted form with a non-blank Option field
 * is a bid call: for "bid" it reads the deposit from the auction table and runs Bid, then ends the
 * response so only a short message comes back. Any other request renders the product page from a
 * template on first load, with the button chosen by login state. Bid checks the session, the
 * deposit and the member's balance. It then inserts the bid row, lowers the balance and adds a
 * ledger entry, each step only after the one before succeeds.
 */
using System;
using System.Web;
using System.Text;
using System.Web.UI; 
using System.Data;
using PelneLor.DBUtility;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.TemplateAction;
using PelneLor.Common;

namespace PelneLor.Web
{
    public partial class ProductBid : System.Web.UI.Page
    { 
          /// <summary>
          /// Shared helper whose InputText filters the query-string ID and the product ID written
          /// into the ledger remarks.
          /// </summary>
          PelneLor.Common.WebPublic str = new PelneLor.Common.WebPublic();

        protected void Page_Load(object sender, EventArgs e)
        {
            // A non-blank Option marks a bid call from the page's script; any other request falls
            // through to page rendering.
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals(""))
            {  
                string OptionBid=Request.Form["Option"].Trim();
                if (OptionBid == "bid")
                {  
                    string Count = Request.Form["Count"].Trim();  
                    string Price = Request.Form["Price"].Trim(); 
                    string ProId = Request.Form["ProId"].Trim();
                    //保证金取该拍卖商品自身的保证金(出价页所显示的),不取提交的值
                    string Deposit = Convert.ToString(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "select top 1 Auc_Deposit from PelneLor_Auction where Pro_ID=@Pro_ID order by Auc_EndTime desc", new System.Data.SqlClient.SqlParameter("@Pro_ID", ProId)));
                    // The deposit comes from the auction row with the latest Auc_EndTime for this
                    // product, while Count, Price and ProId come from the form.
                    Bid(Count, Price, Deposit, ProId);
                } 
                // Ending here stops the page template from being appended, including for Option
                // values other than "bid".
                Response.End(); 
            }
            else
            { 
                if (!IsPostBack)
                { 
                    // The ID is trimmed and passed through InputText before use; an empty result
                    // writes nothing.
                    string id = str.InputText(Request.QueryString["ID"].Trim());
                    if (id != string.Empty)
                    {
                        StringBuilder Lhtml = new StringBuilder();  
                        Lhtml.Append(AuctionContents(TemplateDo.GetAnalysisContent(9, 29), id));
                        // After the template is filled with this product's auction data, the
                        // {$Button$} placeholder is replaced with the login-dependent button
                        // markup.
                        Lhtml.Replace("{$Button$}", WhetherLogin());
                        Response.Write(Lhtml);
                    } 
                } 
            }
        }

        /// <summary>
        /// 根据传入的不同Shtml和ProId参数获取前台拍卖商品内容
        /// </summary>
        /// <param name="Shtml">拍卖商品Html</param>
        /// <param name="ProId">ProId参数</param>
        /// <returns>返回替换内容数据</returns>
        protected string AuctionContents(string Shtml, string ProId)
        {
            return (PelneLor.TemplateAction.PelneLor_Product.AuctionContent(Shtml, ProId,1));  
        }
        /// <summary>
        /// 判断是否登陆
        /// </summary>
        private string WhetherLogin()
        {
            string Login = "";
            // Logged-in members get a button that calls the client-side Bid with the form's Count,
            // Price, Deposit and ProId values; others are sent to Login.aspx.
            if (Session["MemberID"] != null)
            {
                Login = "<input name=\"Bid\" type=\"button\" id=\"Bid\" value=\"确定无误,出价\" onClick=\"javascript:Bid(Count.value,Price.value,Deposit.value,ProId.value)\" >";
            }
            else
            {
                Login = "<input name=\"Bid\" type=\"button\" id=\"Bid\" value=\"确定无误,出价\" onClick=\"javascript:window.location.href='Login.aspx'\" >"; 
            }
            return Login; 
        }
        /// <summary>
        /// 拍卖商品根据条件进行出价
        /// </summary>
        /// <param name="Count">出价数量</param>
        /// <param name="Price">单价</param>
        /// <param name="Deposit">保证金额</param>
        /// <param name="ProId">拍卖商品Id</param>
        protected void Bid(string Count,string Price,string Deposit,string ProId)
        {
            if (Session["MemberID"] == null)
            {
                Response.Write("请登陆,再进行出价!");
                return;
            }

              // Only a negative deposit is rejected here; zero passes and is recorded as a
              // zero-amount entry.
              if (Convert.ToDecimal(Deposit) < 0)
              {
                  Response.Write("保证金额不正确！");
                  return;
              }

              PelneLor.BLL.MemberInfo MemberBll = new PelneLor.BLL.MemberInfo();
              DataTable dt = MemberBll.GetId(Session["MemberID"].ToString());
              // If no member row matches the session ID, nothing is written and the response stays
              // empty.
              if (dt.Rows.Count > 0)
              {
                  decimal fSurplusCapital = Convert.ToDecimal(dt.Rows[0]["fSurplusCapital"]);
                  // Example: balance 500 and deposit 100 passes; deposit 600 is refused.
                  if (fSurplusCapital < Convert.ToDecimal(Deposit))
                  {
                      Response.Write("您的余额不足以缴纳保证金！");
                  }
                  else
                  {
                      //缴纳保证金的时候添加会员资金收支记录操作
                      PelneLor.BLL.UserInAndExp bll = new PelneLor.BLL.UserInAndExp();
                      // The ledger entry is built here but saved only after both the bid insert
                      // and the balance update report success.
                      PelneLor.Model.UserInAndExp model = new PelneLor.Model.UserInAndExp();
                      model.UserID = Convert.ToInt32(Session["MemberID"]);
                      model.AdsumMoneyDate = DateTime.Now;
                      model.AdsumMoney = Convert.ToDecimal(Deposit);
                      model.PresentTicket = 0;
                      model.RemitJoinMode = 2;
                      model.RemitJoinBank = "";
                      model.Remark ="拍卖商品ID为" + str.InputText(ProId.Trim()) + "，出价时所缴纳保证金" + Deposit + "元"; 
                      model.InformMode = "";
                      model.BosomNote = "拍卖商品ID为" + str.InputText(ProId.Trim()) + "，出价时所缴纳保证金" + Deposit + "元"; 
                      model.NoteDate = DateTime.Now;
                      model.NoteName = "";
                      model.incomeAndExpStatus =1;
                      model.Status = 0;
                      //向拍卖出价记录表中插入一条记录,表示拍卖商品出价.
                      PelneLor.BLL.AuctionPrice AucBll = new PelneLor.BLL.AuctionPrice();
                      PelneLor.Model.AuctionPrice AucModel = new PelneLor.Model.AuctionPrice();
                      AucModel.OrderNo ="";
                      AucModel.UserName = Session["MemberName"].ToString();
                      AucModel.Pro_Id =Convert.ToInt32(ProId);
                      // Price and Count must be whole-number strings, because Convert.ToInt32
                      // throws on decimals or blanks.
                      AucModel.AuctionPrices = Convert.ToInt32(Price);
                      AucModel.Auctiondate = DateTime.Now;
                      AucModel.BuyCount = Convert.ToInt32(Count);
                      AucModel.State =0;
                      if (AucBll.Create(AucModel) > 0)
                      {
                          // The new balance is computed from the value read earlier, e.g. 500 -
                          // 100 = 400; if Amend returns 0, the bid row stays and no message is
                          // written.
                          if (MemberBll.Amend(Convert.ToInt32(Session["MemberID"]), "fSurplusCapital", fSurplusCapital - Convert.ToDecimal(Deposit)) > 0)
                          { //缴纳保证金，会员资金账户中的预付款自动减少相应的数量。
                              bll.Add(model);
                              Response.Write("出价成功。");//会员资金账户中增加一条缴纳保证金记录。
                          }
                      }
                      else
                        Response.Write("出价不成功。");
                  }
                  
              }
        }
    }
}
