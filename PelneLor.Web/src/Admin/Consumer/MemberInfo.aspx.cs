/*
 * Shows one member's account to an admin who holds view permission on "008001000". It takes the
 * member ID from the query string and loads the common user row and the member info row by UID. It
 * fills labels with name, state, rank, balance, stamps, integral and validity, and binds two
 * repeaters to fund records and note records. Data is bound only on the first request, and
 * postbacks keep what the controls already show.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.Common;
using Shop.Web.UI;

namespace PelneLor.Web.Admin.Consumer
{
    /// <summary>
    /// 会员详细信息：账户余额、点券、有效期，资金与点券/有效期记录，以及对该会员的各项操作入口
    /// </summary>
    public class MemberDetail : System.Web.UI.Page
    {
        protected Label lbUserName;
        protected Label lbTrueName;
        protected Label lbEmail;
        protected Label lbRank;
        protected Label lbState;
        protected Label lbCapital;
        protected Label lbStamps;
        protected Label lbIntegral;
        protected Label lbValidity;
        protected Repeater rpFunds;
        protected Repeater rpNotes;

        public int id = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("008001000", PowerTree.PowerPanel.PowerType.view))
            {
                new BasePage().PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            //链接中会员ID为 Pro_ID 或 ID
            string uid = Request["Pro_ID"] ?? Request["ID"];
            // When both names are present, Pro_ID wins. If WebUtility.isNumeric rejects the value,
            // the redirect with endResponse true ends the request, so Convert.ToInt32 is reached
            // only for accepted values.
            if (!WebUtility.isNumeric(uid))
            {
                Response.Redirect("MemberAllList.aspx?UserType=0", true);
            }
            id = Convert.ToInt32(uid);
            if (!IsPostBack)
            {
                BindMember();
            }
        }

        #region 绑定会员信息
        /// <summary>
        /// 绑定会员信息与记录
        /// </summary>
        private void BindMember()
        {
            PelneLor.BLL.UserCommon ucBll = new PelneLor.BLL.UserCommon();
            List<PelneLor.Model.UserCommon> common = ucBll.GetListByColumn("UID", id);
            List<PelneLor.Model.MemberInfo> member = new PelneLor.BLL.MemberInfo().GetListByColumn("UID", id);
            // Both rows are required, and only the first item of each list is used below.
            if (common.Count == 0 || member.Count == 0)
            {
                new BasePage().PageError("没有找到该会员！", "MemberAllList.aspx?UserType=0");
            }
            lbUserName.Text = common[0].UserName;
            lbEmail.Text = common[0].UEmail;
            // UState 2 maps to locked, 1 to normal, and every other value, such as 0, to
            // unaudited.
            lbState.Text = common[0].UState == 2 ? "锁定" : (common[0].UState == 1 ? "正常" : "未审核");
            lbTrueName.Text = member[0].cTrueName;
            List<PelneLor.Model.MemberRand> rank = new PelneLor.BLL.MemberRand().GetId(Convert.ToInt32(member[0].uGroupId));
            // A group ID that matches no rank row falls back to the ordinary member label.
            lbRank.Text = rank.Count > 0 ? rank[0].Rank_name : "普通会员";
            lbCapital.Text = Convert.ToString(member[0].fSurplusCapital);
            lbStamps.Text = Convert.ToString(member[0].fUsableStamps);
            lbIntegral.Text = Convert.ToString(member[0].fIntegral);
            // A null PeriodOfValidity shows as an empty label. Otherwise only the date part is
            // shown, in yyyy-MM-dd form.
            lbValidity.Text = member[0].PeriodOfValidity == null ? "" : Convert.ToDateTime(member[0].PeriodOfValidity).ToString("yyyy-MM-dd");

            rpFunds.DataSource = new PelneLor.BLL.UserInAndExp().GetLista(id);
            rpFunds.DataBind();
            // The filter is built from the integer id, so id 15 gives "UserID=15".
            rpNotes.DataSource = new PelneLor.BLL.UserInfoNote().GetList("UserID=" + id);
            rpNotes.DataBind();
        }
        #endregion
    }
}
