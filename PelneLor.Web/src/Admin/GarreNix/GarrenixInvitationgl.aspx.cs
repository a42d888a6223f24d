/*
 * Lists circle posts for administrators fifty to a page, either all posts or only those whose
 * GarrenixID matches the qzID query value, and deletes posts on request. Page_Load first checks
 * read permission and then wires the pager. A form post carrying both Option and ID is treated as
 * a delete call whose text reply ends the response. Any other request binds page one on first load
 * and shows the circle's name in Label1. StartLoad fetches a page and feeds both the repeater and
 * PageNavigator1, which calls it back through PageNavigator1_PageChange.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PelneLor.BLL;
using PelneLor.Web.Admin.Control;

namespace PelneLor.Web.Admin.GarreNix
{
    public class GarrenixInvitationgl : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Repeater Questionlists;
        protected PageNavigator PageNavigator1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("013010000", PowerTree.PowerPanel.PowerType.Read))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            // Subscribed on every request, postbacks included, so the pager's change event reaches
            // StartLoad whenever it fires.
            PageNavigator1.OnPageChange += new PageChangeHandler(this.PageNavigator1_PageChange);
            // Both Option and ID must be non-blank after trimming; otherwise the request falls
            // through to the normal list rendering.
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
            {
                // A delete request needs the Del permission under code 013010003 as well as the
                // read permission checked above.
                if (!PowerTree.PowerPass.isPass("013010003", PowerTree.PowerPanel.PowerType.Del))
                {
                    bp = new global::Shop.Web.UI.BasePage();
                    bp.PageError("对不起，你没有删除圈子贴的权限！", "../index.aspx");
                }
                string option = Request.Form["Option"].Trim();
                // Only the value del does anything; any other Option with an ID still ends the
                // response, with an empty body.
                if (option == "del")
                {
                    string id = Request.Form["ID"].Trim();
                    this.del(id);
                }
                // Ends the response here, so only the text written by del, if any, goes back to
                // the caller, with no page markup after it.
                Response.End();
            }
            else
            {
                // Only the first request binds page one; after that, the pager rebinds through its
                // change event.
                if (!IsPostBack)
                    StartLoad(1);
                PelneLor.BLL.GarrenixEstablish yxs=new BLL.GarrenixEstablish();
                if (Request.QueryString["qzID"] != null)
                {
                    // Convert.ToInt32 throws on a non-numeric qzID before the name is looked up.
                    Label1.Text = yxs.GetId(Convert.ToInt32(Request.QueryString["qzID"].ToString())).Garrenixname;
                
                }
             
            }
        }

        protected void PageNavigator1_PageChange(object sender,int PageIndex)
        {
            StartLoad(PageIndex);
        }

        protected void StartLoad(int PageIndex)
        {
            PelneLor.BLL.GarrenixRelease yxs = new GarrenixRelease();
            // Both are filled by the out parameters of the BLL call; countPage becomes the pager's
            // page count and totleCount its record count.
            int totleCount = 0, countPage = 0;
            System.Collections.Generic.List<PelneLor.Model.GarrenixRelease> ls;
              if (Request.QueryString["qzID"] != null)
            {
                // Page size is fixed at 50 in both branches.
                ls = yxs.GetListByColumnb("GarrenixID", Request.QueryString["qzID"].ToString(), PageIndex, 50, out totleCount, out countPage);
            }
              else
              {
                  ls = yxs.GetAll(PageIndex, 50, out totleCount, out countPage);
              }
            PageNavigator1.PageCount = countPage;
            PageNavigator1.PageIndex = PageIndex;
            PageNavigator1.RecordCount = totleCount;
            Questionlists.DataSource = ls;
            Questionlists.DataBind();
        }

       

        protected void DataList1_ItemCommand(Object source, System.Web.UI.WebControls.RepeaterCommandEventArgs e)
        {
        }
        private void del(string sid)
        {
            if (!PowerTree.PowerPass.isPass("013010003", PowerTree.PowerPanel.PowerType.Del))
            {
            }
            PelneLor.BLL.GarrenixRelease qbll = new GarrenixRelease();
            string[] ids;
            int num;
            int sucNum, kk;
            // IDs arrive comma-separated; for example "3,,7" splits into three entries, and the
            // blank middle one is skipped by the check below.
            ids = sid.Split(',');

            num = ids.Length;
            sucNum = 0;
            for (kk = 0; kk < ids.Length; kk++)
            {
                if (!ids[kk].Trim().Equals(""))
                {
                    // An ID that fails to convert, or whose Delect throws, is skipped without
                    // counting, so sucNum counts only deletions that returned normally; with
                    // "3,x,7" and both valid deletes succeeding, sucNum is 2.
                    try
                    {
                        qbll.Delect(Convert.ToInt32(ids[kk]));
                        sucNum++;


                    }
                    catch
                    {
                        continue;
                    }
                }
            }

            // The reply is the count, a percent sign, then a message repeating the count, e.g.
            // "2%成功删除2条帖子！", so the number can be read by splitting on the percent sign.
            Response.Write(sucNum + "%成功删除" + sucNum + "条帖子！");
        }

        /// <summary>
        /// Maps a type code from "1" to "6" to its Chinese label; any other code, null included,
        /// yields an empty string.
        /// </summary>
        protected string QuestionType(string TypeID)
        {
            string str = "";
            switch (TypeID)
            {
                case "1":
                    str = "单行文本"; break;
                case "2":
                    str = "多行文本"; break;
                case "3":
                    str = "单选"; break;
                case "4":
                    str = "多选"; break;
                case "5":
                    str = "下拉"; break;
                case "6":
                    str = "是/否(单选框)"; break;

            }
            return str;
        }
        /// <summary>
        /// Returns "t" or "f" for the del permission under code 013006003, which is not the
        /// 013010003 code checked before deleting; any other powertype returns an empty string.
        /// </summary>
        public string GetPowerStr(string powertype)
        {
            string powerstr = "";
            switch (powertype)
            {
                case "del": if (!PowerTree.PowerPass.isPass("013006003", PowerTree.PowerPanel.PowerType.Del)) { powerstr = "f"; } else { powerstr = "t"; }; break;

            }
            return powerstr;

        }

         /// <summary>
         /// Created only when a permission check fails, just before PageError is called on it.
         /// </summary>
         global::Shop.Web.UI.BasePage bp = null;

    }
}
