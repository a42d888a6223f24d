/*
 * Shows one group-buy activity and its product target to an administrator, and lets them send a
 * short message to a member. Page_Load keeps the member ID and name on Button1's command
 * properties so they return with the click. It then loads the activity by ID and the product by
 * proID. Button1_Click builds a Shortnews record from those values and the two text boxes and
 * saves it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using PowerTree;

namespace PelneLor.Web.Admin.Consumer
{
    public partial class groupBuyView :System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                //配置参数
                if (PelneLor.Common.WebUtility.isNumeric(Request.Params["memID"]) & !String.IsNullOrEmpty(Request.Params["memName"]))
                {
                    Button1.CommandArgument = Request.Params["memID"];  //会员ID
                    Button1.CommandName = Request.Params["memName"];    //会员名称
                }
                // Both ID and proID must be numeric; otherwise only the alert runs and nothing is
                // bound.
                if (PelneLor.Common.WebUtility.isNumeric(Request.Params["ID"]) & PelneLor.Common.WebUtility.isNumeric(Request.Params["proID"]))
                {
                    BindModelInfo(Convert.ToInt32(Request.Params["ID"]), Convert.ToInt32(Request.Params["proID"]));
                }
                else
                {
                    PelneLor.Common.alert.ShowAndBack(this.Page, "请选择对应的请求。");
                }


            }
        }



        private void BindModelInfo(int id, int proID)
        {
            BLL.PelneLor_GroupBuy1 tbll = new PelneLor.BLL.PelneLor_GroupBuy1();
            BLL.Pro_intePurchase pbll = new PelneLor.BLL.Pro_intePurchase();
            // Pro_intePurchase supplies the target count and PelneLor_GroupBuy1 the activity
            // itself. Both must return a row.
            List<Model.Pro_intePurchase> plist = pbll.GetList("Pro_ID='" + proID + "'");
            List<Model.PelneLor_GroupBuy1> tlist = tbll.GetList(" ID='" + id + "'");

            if (tlist.Count > 0 & plist.Count>0)
            {
                
                Label1.Text = tlist[0].TitleStr;
                Image1.ImageUrl = "../../" + tlist[0].PicUrl;
                // Decoding first and encoding again shows stored text literally without double
                // escaping. For example, stored "&lt;b&gt;" decodes to "<b>" and is re-encoded, so
                // the page shows <b> as text.
                Label2.Text = Context.Server.HtmlEncode(Context.Server.HtmlDecode(tlist[0].DescribeStr));
                Label3.Text = Context.Server.HtmlEncode(Context.Server.HtmlDecode(tlist[0].ContentStr));
                Label4.Text = "集合时间：" + Convert.ToDateTime(tlist[0].ActivityTime1).ToString("yyyy-MM-dd") + "&nbsp;报名结束时间：" + Convert.ToDateTime(tlist[0].ActivityTime2).ToString("yyyy-MM-dd");
                Label5.Text = "地区：" + tlist[0].Area;
                Label6.Text = "创建者：" + tlist[0].MemName;
                Label7.Text = "创建时间：" + Convert.ToDateTime(tlist[0].CreateTime).ToString("yyyy-MM-dd");
                Label8.Text = "QQ/MSN：" + tlist[0].ActivityQq;
                Label9.Text = "团购商品：" + tlist[0].ProName;
                Label9.Text = "当前状态：" + GetStateStr(tlist[0].StateStr);
                Label10.Text = "加入人数/购买量:" + tlist[0].PerNum;
                Label11.Text = "目标数:" + plist[0].Pur_ladderCount;
            }
            else
            {
                PelneLor.Common.alert.ShowAndBack(this.Page, "数据为空.");

            }
        }


        /// <summary>
        /// Maps a numeric state to its display text: 0 pending review, 1 recruiting, 2 buying, 3
        /// and 4 both awaiting bids, 5 ended, 6 and 7 failed. Any other number, or a non-numeric
        /// value, returns an empty string.
        /// </summary>
        public string GetStateStr(object obj)
        {
            //取得当前状态
            string retstr = string.Empty;
            if (PelneLor.Common.WebUtility.isNumeric(obj))
            {
                switch (Convert.ToInt32(obj.ToString()))
                {
                    case 0:
                        retstr = "等待管理员审核";
                        break;
                    case 1:
                        retstr = "审：会员招集中";
                        break;
                    case 2:
                        retstr = "审：团购中";
                        break;
                    case 3:
                    case 4:
                        retstr = "审：等待会员应标";
                        break;
                    case 5:
                        retstr = "审：活动结束";
                        break;
                    case 6:
                        retstr = "审：流标[不符团购标准]";
                        break;
                    case 7:
                        retstr = "审：流标[会员没全应标]";
                        break;
                }
            }
            return retstr;
        }



        protected void Button1_Click(object sender, EventArgs e)
        {
            Button curBtn = (Button)sender;
            // The command properties set in Page_Load return on postback. A non-numeric argument
            // gives recipient ID 0, and a missing name gives an empty string.
            int memID = PelneLor.Common.WebUtility.isNumeric(curBtn.CommandArgument) ? Convert.ToInt32(curBtn.CommandArgument) : 0;
            string memName = String.IsNullOrEmpty(curBtn.CommandName) ? "" : Convert.ToString(curBtn.CommandName);
            PelneLor.BLL.Shortnews newsbll = new BLL.Shortnews();
            Model.Shortnews newsmodel = new Model.Shortnews();
            newsmodel.NM_MemberID = memID;//收件人ID
            newsmodel.NM_Addresser = PowerTree.AdministrorManager.Get().AdminName; //发件人
            newsmodel.NM_Consignee = memName;//收件人姓名
            newsmodel.NM_SendoutTime = DateTime.Now;
            newsmodel.NM_Appearance = 1;
            newsmodel.NM_Read = 0;
            // The title goes through WebUtility.replaceStr, and the body is HTML-encoded before
            // saving.
            newsmodel.NM_Headline = PelneLor.Common.WebUtility.replaceStr(TextBox2.Text.Trim());//邮件标题
            newsmodel.NM_Text = Server.HtmlEncode(TextBox1.Text.Trim());
            //新建
            try
            {
                newsbll.Create(newsmodel);
                PelneLor.Common.alert.ShowAndBack(this.Page, "你的邮件已经发送成功.");
            }
            catch (SystemException ex)
            {
                throw new Exception(ex.Message);
            }
        }




    }
}
