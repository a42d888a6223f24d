/*
 * Shows one funds record read-only on first load. It takes a user id from the Pro_ID request value
 * and looks up that user's login name and real name. It then fills twelve labels from the first
 * UserInAndExp row that matches an ID clause built from the request. The labels are filled only
 * when a login name was found, so an unknown user leaves them at their markup defaults. The single
 * button only navigates to FundsDetail.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

namespace PelneLor.Web.Admin.Consumer
{
    public class FundsLook : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.Label Label6;
        protected System.Web.UI.WebControls.Label Label7;
        protected System.Web.UI.WebControls.Label Label8;
        protected System.Web.UI.WebControls.Label Label9;
        protected System.Web.UI.WebControls.Label Label10;
        protected System.Web.UI.WebControls.Label Label11;
        protected System.Web.UI.WebControls.Label Label12;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                if ((Request["Pro_ID"]) != null)
                {
                    PelneLor.BLL.UserInAndExp iy=new PelneLor.BLL.UserInAndExp();
                    // The request value goes through Convert.ToInt32 before it is appended, so
                    // only an integer reaches the clause. A missing key converts to 0, giving
                    // "ID=0", and non-numeric text throws FormatException.
                    string strWhere = "ID=" + Convert.ToInt32(Request["Pro_IDi"]);
                    List<PelneLor.Model.UserInAndExp> rr = iy.GetList(strWhere);
                    Label1.Text = "";
                    int br = Convert.ToInt32(Request["Pro_ID"].ToString());
                    string stry = "";
                    string strr="";

                    PelneLor.BLL.UserCommon men=new PelneLor.BLL.UserCommon();
                   // UserCommon supplies the login name (stry) and MemberInfo the real name
                   // (strr). Either one stays empty when no row matches the UID.
                   List<PelneLor.Model.UserCommon> Common= men.GetListByColumn("UID", Request["Pro_ID"]);
                   if (Common.Count > 0)
                   {
                       stry = Common[0].UserName;
                   }
                   PelneLor.BLL.MemberInfo MemberInfo = new PelneLor.BLL.MemberInfo();
                   List<PelneLor.Model.MemberInfo> Member = MemberInfo.GetListByColumn("UID", Request["Pro_ID"]);
                   if (Member.Count > 0)
                   {
                       strr = Member[0].cTrueName;
                   }


                    // The login name gates the whole display: with no UserCommon row nothing below
                    // runs, even when a funds row exists.
                    if (!string.IsNullOrEmpty(stry))
                    {
                        Label2.Text = stry;
                        Label3.Text = strr;
                        string stype = "";
                        // RemitJoinMode 1, 2 and 3 map to bank remittance, virtual currency and
                        // cash payment. Any other value leaves the label empty.
                        if (rr[0].RemitJoinMode == 1)
                        {
                            stype = "银行汇款";
                        }
                        if (rr[0].RemitJoinMode == 2)
                        {
                            stype = "虚拟货币";
                        }
                        if (rr[0].RemitJoinMode == 3)
                        {
                            stype = "现金支付";
                        }
                        Label4.Text = stype;
                        // Label5 and Label6 both show AdsumMoney.
                        Label5.Text = rr[0].AdsumMoney.ToString();
                        Label6.Text = rr[0].AdsumMoney.ToString();
                        Label7.Text = rr[0].RemitJoinBank;
                        string str = "";
                        // Status 0 displays as confirmed. Every other status, not only 1, displays
                        // as unconfirmed.
                        if (rr[0].Status == 0)
                        {
                            str = "确定";
                        }
                        else
                        {
                            str = "不确定";
                        }
                        Label8.Text = str;
                        Label9.Text = rr[0].NoteName;
                        Label10.Text = rr[0].NoteDate.ToString();
                        Label11.Text = rr[0].Remark;
                        Label12.Text = rr[0].BosomNote;
                    }



                }
            }
        }




        protected void Button1_Click(object sender, EventArgs e)
        {
            System.Web.HttpContext.Current.Response.Redirect("FundsDetail.aspx");
        }
    }
}
