/*
 * Admin page for bulk-deleting short messages. Page_Load checks the delete permission and, if it
 * is missing, hands off to BasePage.PageError. Button1 deletes messages for each sender typed into
 * txtfjr. Button2 runs one of five Shortnews delete routines, chosen from DropDownList1.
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
using Shop.Web.UI;
using PowerTree;

namespace PelneLor.Web.Admin.Accessories
{
    public partial class Newdelete : System.Web.UI.Page
    {
        private BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The check runs on every request, postbacks included, so both button handlers are
            // reached only after this check.
            if (!PowerPass.isPass("013003007", PowerPanel.PowerType.del))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有批量删除短消息的权限！", "../index.aspx");
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            int j = 1;
            PelneLor.BLL.MemberRand bll = new PelneLor.BLL.MemberRand();
            PelneLor.BLL.MemberInfo bll1 = new PelneLor.BLL.MemberInfo();
            PelneLor.BLL.Shortnews bll2 = new PelneLor.BLL.Shortnews();
            PelneLor.Model.Shortnews model = new PelneLor.Model.Shortnews();
            string fjr = txtfjr.Text;
            // Splitting on commas yields at least one entry, so an empty text box still makes one
            // Delectid call with an empty sender; spaces around names are not trimmed.
            string[] arrfjr = fjr.Split(',');
            int countfjr = arrfjr.Length;
            for (int i = 0; i < countfjr; i++)
            {
                // One model object is reused across the loop; only the sender changes between
                // calls, and member ID stays at j, which is 1.
                model.NM_Addresser = arrfjr[i].ToString();
                //后台用户的ID为1                  
                model.NM_MemberID = j;

                bll2.Delectid(model);
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            PelneLor.BLL.MemberRand bll = new PelneLor.BLL.MemberRand();
            PelneLor.BLL.MemberInfo bll1 = new PelneLor.BLL.MemberInfo();
            PelneLor.BLL.Shortnews bll2 = new PelneLor.BLL.Shortnews();
            PelneLor.Model.Shortnews model = new PelneLor.Model.Shortnews();
            string value = DropDownList1.SelectedValue.ToString();
            // Each value from "1" to "5" selects exactly one delete call; any other value matches
            // no branch and nothing is deleted.
            if (value == "1")  //装填已过期
            {
                bll2.Delectt();
            }
            if (value == "2")  //状态已删除
            {
                bll2.Delectst();
            }
            if (value == "3")   //标题已删除
            {
                bll2.Delectqt();
            }
            if (value == "4")  //一段时间
            {
                bll2.Delecty();
            }
            if (value == "5")  //清空所有
            {
                bll2.Delectall();
            }
        }
    }
}
