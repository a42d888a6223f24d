/*
 * Lets an administrator answer and audit one product comment picked by the ID query parameter.
 * First load fills the form from that comment, and submit writes reply, time, admin name and audit
 * state back, so both handlers need the same ID.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Shop.Web.UI;
using PowerTree;

namespace PelneLor.Web.Admin.Product
{
    public partial class comment : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerPass.isPass("013005001", PowerPanel.PowerType.View))  //判断是否有查看权限
            {
                new BasePage().PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            if (!IsPostBack)
            {
                PelneLor.BLL.PelneLor_Comment bll = new PelneLor.BLL.PelneLor_Comment();
                PelneLor.Model.PelneLor_Comment model = new PelneLor.Model.PelneLor_Comment();
                // The title arrives URL-encoded; it is decoded, then HTML-encoded before display.
                lblTitle.Text = Server.HtmlEncode(Server.UrlDecode(Request.QueryString["title"]));
                // A missing ID converts to 0.
                int id = Convert.ToInt32(Request.QueryString["ID"]);
                List<PelneLor.Model.PelneLor_Comment> list = new List<PelneLor.Model.PelneLor_Comment>();
                list = bll.GetListByWhere(" cmt_ID=" + id);
                // Only the first row is used; with no matching row, list[0] throws.
                int? statu = list[0].Cmt_AuditingState;
                // A null state compares unequal to 1, so only state 1 checks the box.
                if (statu == 1 && statu.HasValue) { CheckBox1.Checked = true; }
                txtContent.Text = list[0].Cmt_Revert;
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            PelneLor.BLL.PelneLor_Comment bll = new PelneLor.BLL.PelneLor_Comment();
            PelneLor.Model.PelneLor_Comment model = new PelneLor.Model.PelneLor_Comment();
            BasePage bp = new BasePage();
            string content = txtContent.Text;
            model.Cmt_RevertTime = DateTime.Now;
            model.Cmt_Revert = content;
            // Checked stores 1 and unchecked 0, the same mapping read on load.
            model.Cmt_AuditingState = CheckBox1.Checked ? 1 : 0;
            model.Cmt_ID = Convert.ToInt32(Request.QueryString["ID"]);
            model.Cmt_RevertName = AdministrorManager.Get().AdminName;
            // Only a return value of exactly 1 counts as success.
            if (bll.Amend(model) == 1)
            {
                bp.PageRight("商品评论回复成功。<li><a href=\"comment_List.aspx\" class=\"reshow\">商品评论管理</a></li>", "comment_List.aspx", true);
            }
            else
            {
                bp.PageRight("商品评对不起，商品评论回复失败，请重试。<li><a href=\"comment_List.aspx\" class=\"reshow\">商品评论管理</a></li>", "comment_List.aspx", true);
            }
        }
    }
}
