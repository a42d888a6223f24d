/*
 * Renders the member centre home page for a signed-in member. Page_Load sends anyone without a
 * non-empty Session["MemberID"] to the login page. It then fills template 7/1 with the member
 * panel from GetMemberInfo and the greeting from GetSingInUser, and passes the result through
 * SystemLable.GetSysInfoStr. GetMemberInfo reads the user's row through a data reader and builds a
 * buyer panel, plus a shop panel for user type 2. It uses GetMemberRank and getUserShopInfo for
 * the rank name and the shop.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
using PelneLor.TemplateAction;
namespace PelneLor.Web.Membercenter
{
    public class index : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect ends the response by default, so the template code below runs only
            // when MemberID holds a value.
            if (Session["MemberID"] == null)
            {
                Response.Redirect("../login.aspx");
            }
            else
            {
                // This also catches a session entry that exists but converts to an empty string.
                if (string.IsNullOrEmpty(Session["MemberID"].ToString()))
                {
                    Response.Redirect("../login.aspx");
                }
            }
            //会员中心模板
            Response.Write(SystemLable.GetSysInfoStr(PelneLor_TemplateReplace.GetAnalysisContent(7, 1).Replace("{$userInfo$}",GetMemberInfo(Convert.ToInt32(Session["MemberID"]))).Replace("{$SingInUser$}",GetSingInUser())));

        }

        /// <summary>
        /// Appends one panel per row the reader returns. Rows whose UserType is not numeric, or is
        /// neither 0 nor 2, add nothing, so the result can be an empty string.
        /// </summary>
        private string GetMemberInfo(int MemberID)
        {
            StringBuilder str = new StringBuilder();
            PelneLor.BLL.UserCommon yxuser = new PelneLor.BLL.UserCommon();
            SqlDataReader sdr = yxuser.GetRealName(MemberID);
            //获取网站的信息 
            SystemicParameter.SystemicParameters();
            while (sdr.Read())
            {
                if (WebUtility.isNumeric(sdr["UserType"]))
                {
                    switch (Convert.ToInt32(sdr["UserType"]))
                    {
                        //普通会员
                        case 0:
                            str.Append("<div><label id='simple' class='simple1'>" + PelneLor_Common.AngloChinese("[$我是买家$]") + "</label>");
                            str.Append("<label id='shopmS' class='shopm1'>");
                            // The apply-for-shop link is shown only when WhetherShope is 0;
                            // otherwise the label stays empty.
                            if (SystemicParameter.WhetherShope == 0)
                            {
                                str.Append("<a href='shop/addshop.aspx' target='memberMain' class='shopm1'>申请店铺</a>");
                            }
                            str.Append("</label>");
                            str.Append("</div>");
                            str.Append("<div id='buyerInfo'>");
                            str.Append("<dl><dt>" + PelneLor_Common.AngloChinese("[$欢迎您$]") + "：</dt><dd><font>" + HttpUtility.HtmlEncode(Convert.ToString(sdr["UserName"])) + "</font></dd></dl>");
                            // uGroupId is passed as a raw object; GetMemberRank checks whether it
                            // is numeric.
                            str.Append("<dl><dt>" +PelneLor_Common.AngloChinese("[$等级$]")+ "：</dt><dd>" + GetMemberRank(sdr["uGroupId"]) + "</dd></dl>");
                            str.Append("<dl><dt>" + PelneLor_Common.AngloChinese("[$积分$]") + "：</dt><dd>" + Convert.ToString(sdr["fIntegral"]) + "</dd></dl>");
                            str.Append("<ul><li><a href='index.aspx'>" + PelneLor_Common.AngloChinese("[$进入我的主页$]") + "</a></li>");
                            str.Append("<li><a href='ExitMemberCenter.aspx'>" + PelneLor_Common.AngloChinese("[$退出管理$]") + "</a></li></ul></div>");
                            break;
                        //商家
                        case 2:
                            str.Append("<div><label id='simple' class='simple1'>" +PelneLor_Common.AngloChinese("[$我是买家$]") + "</label><label id='shopm' class='shopm1'>我是卖家</label></div>");
                            str.Append("<div id='buyerInfo'>");
                            str.Append("<dl><dt>" + PelneLor_Common.AngloChinese("[$欢迎您$]") + "：</dt><dd><font>" + HttpUtility.HtmlEncode(Convert.ToString(sdr["UserName"])) + "</font></dd></dl>");
                            str.Append("<dl><dt>" +PelneLor_Common.AngloChinese("[$等级$]")+ "：</dt><dd>" + GetMemberRank(sdr["uGroupId"]) + "</dd></dl>");
                            str.Append("<dl><dt>" + PelneLor_Common.AngloChinese("[$积分$]") + "：</dt><dd>" + Convert.ToString(sdr["fIntegral"]) + "</dd></dl>");
                            str.Append("<ul><li><a href='index.aspx'>" + PelneLor_Common.AngloChinese("[$进入我的主页$]") + "</a></li>");
                            str.Append("<li><a href='ExitMemberCenter.aspx'>" + PelneLor_Common.AngloChinese("[$退出管理$]") + "</a></li></ul></div>");
                            // The seller panel is added only when a shop row exists for this UID;
                            // otherwise a type 2 user sees just the buyer panel.
                            PelneLor.Model.PelneLor_Shop shopInfo = getUserShopInfo(Convert.ToInt32(sdr["UID"]));
                            if (shopInfo != null)
                            {
                                str.Append("<div id='salerInfo'><dl><dt>欢迎您：</dt><dd><font>" + HttpUtility.HtmlEncode(Convert.ToString(sdr["UserName"])) + "</font></dd></dl>");
                                str.Append("<dl><dt>店铺名称：</dt><dd>" + shopInfo.ShopName + "</dd></dl>");
                                str.Append("<dl><dt>店铺等级：</dt><dd>" + shopInfo.ShopRank + "</dd></dl>");
                                str.Append("<dl><dt>信誉度：</dt><dd>" + shopInfo.PrestigeRank + "</dd></dl>");
                                str.Append("<ul><li><a href='index'>进入我的主页</a></li>");
                                str.Append("<li><a href='ExitMemberCenter.aspx'>退出管理</a></li></ul></div>");
                            }
                            break;
                       
                    }
                }           
            }
           sdr.Dispose();
           sdr.Close();
           return str.ToString();
        }

      

        #region 获取会员等级名称
        /// <summary>
        /// Returns the rank name when the group ID is numeric and exactly one MemberRand row
        /// matches. Any other case gives an empty string.
        /// </summary>
        private string GetMemberRank(object obj)
        {
            string rank = "";
            if (WebUtility.isNumeric(obj))
            { 
                PelneLor.BLL.MemberRand memberRank = new PelneLor.BLL.MemberRand();
                List<PelneLor.Model.MemberRand> memberRankList = memberRank.GetId(Convert.ToInt32(obj));
                if (memberRankList.Count == 1)
                {
                    rank =memberRankList[0].Rank_name;
                }
            
            }
            return rank;        
        }
        #endregion 

        /// <summary>
        /// Returns the HTML-encoded session member name inside a ul, or an empty string when
        /// MemberName is not set.
        /// </summary>
        private string GetSingInUser()
        {
            string str = "";
            if (Session["MemberName"] != null)
            {
                str = "<ul class=\"logo2-1\">欢迎你,<span style=\"color:#FF6600\">" + HttpUtility.HtmlEncode(Session["MemberName"].ToString()) + "</span></ul>";
            }
            return str;
        }


        //获取用户关联的店铺信息
        private PelneLor.Model.PelneLor_Shop getUserShopInfo(int uid)
        {
            PelneLor.BLL.PelneLor_Shop bllShop = new PelneLor.BLL.PelneLor_Shop();
            List<PelneLor.Model.PelneLor_Shop> shopInfoList = bllShop.GetListByColumn("UID",uid);
            // When a UID has several shops the first is used. When it has none the method returns
            // null, which GetMemberInfo checks before adding the seller panel.
            if (shopInfoList.Count > 0)
            {
                return shopInfoList[0];
            }
            return null;
        }

    }
}
