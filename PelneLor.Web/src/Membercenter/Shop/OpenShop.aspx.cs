/*
 * Lets a member view their shop's plan and validity period, then pay from their account balance to
 * renew it or restart it. On the first load, BindData looks up the shop by the session's MemberID
 * and ends the response unless the shop exists with State 1. It then fills the plan radio list and
 * the description blocks through BindRadionList. While a period is running, the plan and start
 * date are locked, so btnSubmit_Click only extends EndDate. Once the period has lapsed, the click
 * rewrites StartDate, EndDate and ShopRank from the member's choices. Both paths first move the
 * plan price from the balance to the spent total.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.Model;

namespace PelneLor.Web.Membercenter.Shop
{
    public partial class OpenShop : System.Web.UI.Page
    {
        /// <summary>
        /// Business objects for shop and member records, used by both the load handler and the
        /// click handler.
        /// </summary>
        PelneLor.BLL.PelneLor_Shop B_Shop = new PelneLor.BLL.PelneLor_Shop();
        PelneLor.BLL.MemberInfo B_MemberInfo = new PelneLor.BLL.MemberInfo();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindData();
            }
        }

        private void BindData()
        {
            // Only the first shop found for the member is used; Convert.ToInt32 turns a missing
            // MemberID session value into 0.
            List<PelneLor.Model.PelneLor_Shop> list = B_Shop.GetListByColumn("UID", Convert.ToInt32(Session["MemberID"]));
            int shopRank = 0;
            string state = string.Empty;
            if (list.Count > 0)
            {
                // Any State other than 1 sends the member to AddShop.aspx and ends the response,
                // so nothing below runs.
                if (list[0].State != 1)
                {
                    alert.showAndGo("你还没有通过审核", "AddShop.aspx?ID=1");
                    Response.End();
                }
                shopRank = list[0].ShopRank.Value;
                BindRadionList(rblShopType, list[0].ShopRank.Value);

                // Both bounds are exclusive, and a null StartDate or EndDate makes the test false,
                // so such shops count as expired.
                if (DateTime.Now > list[0].StartDate && DateTime.Now < list[0].EndDate)
                {
                    state = "未过期";
                    btnSubmit.Text = "  续 费  ";
                    rblShopType.Enabled = false;
                    dpStart.Enabled = false;
                }
                else
                {
                    state = "以过期";
                }
                // The status becomes the state word followed by (start--end), with both dates in
                // the server's default DateTime format.
                state = string.Format("{0}({1}--{2})", state, list[0].StartDate, list[0].EndDate);
            }
            else
            {
                alert.showAndGo("出错了", Request.UrlReferrer.ToString());
                Response.End();
            }
            PelneLor.BLL.PelneLor_ShopType B_PelneLor_ShopType = new PelneLor.BLL.PelneLor_ShopType();
            List<PelneLor.Model.PelneLor_ShopType> ltlSp = B_PelneLor_ShopType.GetListByColumn("STID", shopRank);
            if (ltlSp.Count > 0)
            {
                // The plan name is put in front of the status; if no plan has STID equal to
                // shopRank, the status has no name.
                state = ltlSp[0].STName + state;
            }
            this.ltlState.Text = state;
        }

        // 绑定单选列表
        private void BindRadionList(RadioButtonList rBtnList, int shopRank)
        {
            // The list is cleared first, so binding again does not duplicate items; each plan
            // returned becomes one radio item and one description block.
            rBtnList.Items.Clear();
            PelneLor.BLL.PelneLor_ShopType B_PelneLor_ShopType = new PelneLor.BLL.PelneLor_ShopType();
            List<PelneLor.Model.PelneLor_ShopType> ltlSp = B_PelneLor_ShopType.GetListByColumn();
            ListItem item = null;
            StringBuilder sb = new StringBuilder();
            string showCss = "showCss";
            string noShowCss = "noShowCss";
            foreach (PelneLor.Model.PelneLor_ShopType z in ltlSp)
            {
                item = new ListItem();
                item.Value = string.Format("{0}", z.STID);
                item.Text = string.Format("<font style='color:red;'>{0}</font> 租金：{1}元，经营商品数量为{2}个,空间大小{3}kb,可使用[{4}]天数", z.STName, z.STPrice, z.ProCount, z.ShopSpace, z.ExpendDays);
                // Only the plan matching the current rank is preselected and gets showCss; every
                // other block gets noShowCss. Each block's id ends in the same STID as its radio
                // item's Value.
                if (shopRank == z.STID)
                {
                    item.Selected = true;
                    sb.Append(string.Format("<div class=\"{2}\" id=\"ShopTypeInfo_{0}\"><div class=\"Title\">{3}</div>{1}", z.STID, z.Content, showCss, z.STName));
                    sb.Append("</div>");
                }
                else
                {
                    sb.Append(string.Format("<div class=\"{2}\" id=\"ShopTypeInfo_{0}\"><div class=\"Title\">{3}</div>{1}", z.STID, z.Content, noShowCss, z.STName));
                    sb.Append("</div>");
                }
                rBtnList.Items.Add(item);
                item = null;
            }
            this.ltlShopTypeContent.Text = sb.ToString();
        }

        // 续费
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // 1.变更用户金额
                // 1.1、查询出用户余额
                List<PelneLor.Model.MemberInfo> memberInfoList = B_MemberInfo.GetListByColumn("UID", Convert.ToInt32(Session["MemberID"]));
                // If no member record is found, balance and spent both stay 0. A null value in a
                // found record throws into the catch.
                decimal fSurplusCapital = 0;  //用户余额
                decimal fCostFund = 0;         // 用户已消费
                if (memberInfoList.Count > 0)
                {
                    fSurplusCapital = memberInfoList[0].fSurplusCapital.Value;
                    fCostFund = memberInfoList[0].fCostFund.Value;
                }
                // 1.2、查询所要消费的金额
                PelneLor.BLL.PelneLor_ShopType B_PelneLor_ShopType = new PelneLor.BLL.PelneLor_ShopType();
                // ListControl.Text is the selected item's Value, the STID; an empty selection
                // fails to convert and lands in the catch.
                List<PelneLor.Model.PelneLor_ShopType> shopTypeList = B_PelneLor_ShopType.GetListByColumn("STID", Convert.ToInt32(rblShopType.Text));
                decimal ShopPrice = 0; //商城类型的金额
                double ExpendDays = 0;  // 消费天数
                // With no matching plan, the price and the days stay 0, so nothing is charged and
                // the dates move by 0 days.
                if (shopTypeList.Count > 0)
                {
                    ShopPrice = shopTypeList[0].STPrice.Value;
                    ExpendDays = shopTypeList[0].ExpendDays.Value;
                }
                // 1.3变更余额、已消费
                if (fSurplusCapital < ShopPrice)
                {
                    alert.showAndGo("你的帐户余额不足，请充值", "../rechargeable.aspx");
                    return;
                }
                B_MemberInfo.Amend(Convert.ToInt32(Session["MemberID"]), "fSurplusCapital", (fSurplusCapital - ShopPrice));
                B_MemberInfo.Amend(Convert.ToInt32(Session["MemberID"]), "fCostFund", (fCostFund + ShopPrice));
                // 2.变更商城信息
                List<PelneLor.Model.PelneLor_Shop> shopList = B_Shop.GetListByColumn("UID", Convert.ToInt32(Session["MemberID"]));
                // The shop is read again here because each postback builds a new page instance.
                if (shopList.Count > 0)
                {
                    if (DateTime.Now > shopList[0].StartDate && DateTime.Now < shopList[0].EndDate)
                    {
                        // Example: a running period with a 30-day plan ends 30 days later than
                        // before; StartDate and ShopRank are left unchanged.
                        B_Shop.Amend(Convert.ToInt32(Session["MemberID"]), "EndDate", shopList[0].EndDate.Value.AddDays(ExpendDays), 0);
                    }
                    else
                    {
                        // A lapsed shop restarts on the picked date, runs ExpendDays from that
                        // date, and takes the chosen plan as its new rank.
                        B_Shop.Amend(Convert.ToInt32(Session["MemberID"]), "StartDate", dpStart.Date, 0);
                        B_Shop.Amend(Convert.ToInt32(Session["MemberID"]), "EndDate", dpStart.Date.AddDays(ExpendDays), 0);
                        B_Shop.Amend(Convert.ToInt32(Session["MemberID"]), "ShopRank", rblShopType.Text, 0);
                    }
                }
                // Success is reported once the update calls return; any exception in the handler
                // shows only the failure message instead.
                alert.showOnly("申请成功");
            }
            catch
            {
                alert.showOnly("申请失败");
            }
        }

    }
}
