/*
 * Lists group-buy records page by page and handles delete and approve requests sent to the same
 * page. Page_Load first checks the Option and ID request parameters. With "del" or "review" and a
 * comma-separated ID list, it runs Delete or Review for each numeric id, writes a short message
 * and ends the response before any paging happens. Otherwise the first request binds page 1 into
 * Repeater1, and PageNavigator1 rebinds other pages through StartPage. GetStateStr and IsReview
 * are public so the repeater template can turn the stored state number into text and an approve
 * link.
 */
using System;
using System.Data;
using System.Web;
using PelneLor.BLL;
using PelneLor.Common;
using PowerTree;

namespace PelneLor.Web.Admin.Consumer
{
    public partial class groupManager : System.Web.UI.Page
    {
        PelneLor_GroupBuy1 gbBll = new PelneLor_GroupBuy1();
        public PageSet ps;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Subscribed on every request, postbacks included, so the page-change event is handled
            // whenever the navigator raises it.
            PageNavigator1.OnPageChange += new Control.PageChangeHandler(PageNavigator1_OnPageChange);
            // "del" is matched exactly, while "review" is lower-cased first, so "Review" works but
            // "Del" does not.
            if (!string.IsNullOrEmpty(Request.Params["Option"]) && Request.Params["Option"] == "del" && !string.IsNullOrEmpty(Request.Params["ID"]))
            {
                string ids = Request.Params["ID"];
                // Non-numeric pieces are skipped silently, so "3,x,7" deletes 3 and 7. The success
                // text is written whatever was deleted.
                string[] arrids = ids.Split(',');
                for (int i = 0; i < arrids.Length; i++)
                {
                    if (WebUtility.isNumeric(arrids[i]))
                    {
                        Delete(Convert.ToInt32(arrids[i]));
                    }

                }


                Response.Write("数据删除成功");
                // Response.End stops the page so that the listing is not rendered into the reply.
                Response.End();
            }
            if (!string.IsNullOrEmpty(Request.Params["Option"]) && Request.Params["Option"].ToLower() == "review" && !string.IsNullOrEmpty(Request.Params["ID"]))
            {
                string ids = Request.Params["ID"];
                string[] arrids = ids.Split(',');
                for (int i = 0; i < arrids.Length; i++)
                {
                    if (WebUtility.isNumeric(arrids[i]))
                    {
                        Review(Convert.ToInt32(arrids[i]));
                    }

                }
                Response.Write("数据审核成功");
                Response.End();
            }

            if (!Page.IsPostBack)
            {
                StartPage(1);
            }
        }
        private void PageNavigator1_OnPageChange(object send, int nPageIndex)
        {
            this.StartPage(nPageIndex);
        }
        private void StartPage(int PageIndex)
        {
            int count = 0, totalpage = 0;
            // Asks for 20 rows per page with an empty filter. The count and totalpage values come
            // back through out parameters and drive the navigator.
            DataTable tb = gbBll.GetPages(20, PageIndex, out count, out totalpage, "");
            PageNavigator1.PageCount = totalpage;
            PageNavigator1.PageIndex = PageIndex;
            PageNavigator1.RecordCount = count;
            Repeater1.DataSource = tb;
            Repeater1.DataBind();
        }
        private void Delete(int id)
        {
            gbBll.Delete(id);
        }
        public string GetStateStr(object obj)
        {
            string str = string.Empty;
            if (WebUtility.isNumeric(obj))
            {
                int value = Convert.ToInt32(obj.ToString());
                // Values outside 0 to 4 return the empty string, as does a non-numeric input.
                switch (value)
                {
                    case 0:
                        str = "等待管理员审核";
                        break;
                    case 1:
                        str = "已经通过审核";
                        break;
                    case 2:
                        str = "马上团购";
                        break;
                    case 3:
                        str = "正在报名";
                        break;
                    case 4:
                        str = "结束了";
                        break;
                }

            }
            return str;
        }
        private void Review(int id)
        {
            // The filter on ID is built from an int, so the text holds only digits.
            System.Collections.Generic.List<PelneLor.Model.PelneLor_GroupBuy1> modelList = gbBll.GetList(" ID='" + id + "'");
            if (modelList.Count > 0)
            {
                try
                {
                    // Only the first match is approved, by setting StateStr to 1.
                    modelList[0].StateStr = 1;
                    gbBll.Update(modelList[0]);
                }
                catch (System.SystemException ex)
                {
                    // Rethrown as a plain Exception that carries only the message.
                    throw new Exception(ex.Message);
                }
            }
        }
        public string IsReview(object statestr, object id)
        {
            string str = string.Empty;
            if (WebUtility.isNumeric(statestr) && WebUtility.isNumeric(id))
            {
                int state = Convert.ToInt32(statestr);
                // Only state 0, awaiting approval, gets a clickable link that calls the page
                // script Update with the id. Other states show plain text.
                if (state == 0)
                {
                    str = "<a href='#' onclick=\"javascript:Update('" + id + "','update')\" >审核</a>";
                }
                else
                {

                    str = "审核";
                }
            }
            return str;
        }
        public void CheckState(PelneLor.Model.PelneLor_GroupBuy1 model)
        {
            DateTime systime = DateTime.Now;
            DateTime time1 = Convert.ToDateTime(model.ActivityTime1);
            DateTime time2 = Convert.ToDateTime(model.ActivityTime2);
            DateTime createTime = Convert.ToDateTime(model.CreateTime);
            PelneLor_GroupBuy1 gbBll = new PelneLor_GroupBuy1();
            string sqlpa = " id='" + model.Id + "'";
            // Compares now with ActivityTime1 and ActivityTime2: before the first gives state 2,
            // between them gives 3, and after the second gives 4. For example, an ActivityTime1 of
            // tomorrow gives 2. The local gbBll hides the field of the same name.
            if (System.DateTime.Now.Ticks < time1.Ticks)
            {
                gbBll.UpdateState(sqlpa, true, 2);
            }

            else if (System.DateTime.Now.Ticks < time2.Ticks)
            {
                gbBll.UpdateState(sqlpa, true, 3);
            }
            else
            {
                gbBll.UpdateState(sqlpa, true, 4);
            }


        }
    }
}
