/*
 * Serves an admin list of GarrenixEstablish records. It shows a "Recommend = 1" repeater, a paged
 * main list, filters by the Garrenix chosen in a dropdown and by name, deletes records through a
 * raw form post, and has AjaxPro methods that set or clear the Recommend flag. Page_Load checks
 * view permission and registers the page with AjaxPro. It then either handles a POST carrying
 * Option and ID, which writes a reply and ends the response, or on first load binds the repeaters
 * and the dropdown. Every binding method writes PageNavigator1's page count, index and record
 * count, so whichever runs last decides what the navigator shows.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using PelneLor.BLL;
using PelneLor.Model;
using PowerTree;
using PelneLor.Web.Admin.Control;
using Shop.Web.UI;

namespace PelneLor.Web.Admin.GarreNix
{
    public class GarrenixMemberqz : System.Web.UI.Page//服务圈
    {
        protected System.Web.UI.WebControls.DropDownList DropDownList1;
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.Repeater Questionlists;
        protected PelneLor.Web.Admin.Control.PageNavigator PageNavigator1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Repeater Repeater2;

        private BasePage bp = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without view permission, BasePage.PageError is given a refusal message and the admin
            // index as its target.
            if (!PowerPass.isPass("013006000", PowerPanel.PowerType.SELECT))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            //这句一定要写，否则无法调用
            AjaxPro.Utility.RegisterTypeForAjax(typeof(GarrenixMemberqz));

            // The handler is attached on every request, postbacks included, so page changes raised
            // by the navigator reach StartLoad.
            PageNavigator1.OnPageChange += new PageChangeHandler(PageNavigator1_PageChange);
            // A POST with both Option and ID non-blank is treated as a script request rather than
            // a page view; anything else falls through to normal rendering.
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
            {
                string strOption = Request.Form["Option"].Trim();

                // Only "del" does any work; any other option still reaches Response.End and
                // returns an empty body.
                if (strOption == "del")
                {
                    if (!PowerPass.isPass("013006003", PowerPanel.PowerType.DELETE))
                    {
                        bp = new BasePage();
                        bp.PageError("对不起，你没有删除圈子项的权限！", "../index.aspx");
                    }
                    string sid = Request.Form["ID"].Trim();
                    del(sid);
                }

                // Ending here keeps the page markup out of the reply, so the client receives only
                // what del wrote.
                Response.End();

            }
            else
            {

                // Binding happens only on first load; on postbacks the repeaters rely on view
                // state until an event handler rebinds them.
                if (!IsPostBack)
                {
                    // StartLoad1 runs before StartLoad(1), so the navigator values it sets to 1
                    // are overwritten by the real paging figures.
                    StartLoad1();
                    StartLoad(1);
                    bin();
                }
            }
        }

        protected void PageNavigator1_PageChange(object sender, int PageIndex)
        {
            StartLoad(PageIndex);
        }
        /// <summary>
        /// Binds every Garrenix, showing Ts_name and storing ID as the value that the filter
        /// handlers later parse.
        /// </summary>
        protected void bin()
        {
            PelneLor.BLL.Garrenix bll = new PelneLor.BLL.Garrenix();
            DropDownList1.DataSource = bll.GetAll();
            DropDownList1.DataValueField = "ID";
            DropDownList1.DataTextField = "Ts_name";
            DropDownList1.DataBind();
        }
        /// <summary>
        /// 数据绑定
        /// </summary>
        /// <param name="PageIndex">当前页码</param>
        protected void StartLoad(int PageIndex)
        {
            PelneLor.BLL.GarrenixEstablish pq = new PelneLor.BLL.GarrenixEstablish();
            int TotalCount = 0;
            int PageCount = 0;
            // The page size is fixed at 50, and GetAll reports the total row count and page count
            // through out parameters that drive the navigator.
            List<PelneLor.Model.GarrenixEstablish> li = pq.GetAll(PageIndex, 50, out TotalCount, out PageCount);
            PageNavigator1.PageCount = PageCount;
            PageNavigator1.PageIndex = PageIndex;
            PageNavigator1.RecordCount = TotalCount;
            Questionlists.DataSource = li;
            Questionlists.DataBind();
        }
        protected void StartLoad1()
        {
            PelneLor.BLL.GarrenixEstablish pq = new PelneLor.BLL.GarrenixEstablish();

            // The same condition is used by tjh to count how many records are already recommended.
            string keys = " Recommend = 1";
            List<PelneLor.Model.GarrenixEstablish> li = pq.GetListqz(keys);
            // These single-page values last only until StartLoad runs after this method in
            // Page_Load.
            PageNavigator1.PageCount = 1;
            PageNavigator1.PageIndex = 1;
            PageNavigator1.RecordCount = 1;
            Repeater2.DataSource = li;
            Repeater2.DataBind();
        }
        protected void DataList1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
        }
        /// <summary>
        /// 删除事件
        /// </summary>
        private void del(string sid)
        {
            // The delete permission is checked again here, so del writes nothing at all when the
            // check fails.
            if (!PowerPass.isPass("013006003", PowerPanel.PowerType.DELETE))
            {
                return;
            }

            PelneLor.BLL.GarrenixEstablish bll = new PelneLor.BLL.GarrenixEstablish();

            // ID may hold several comma-separated ids. For "4, ,7,x" the blank part is skipped and
            // "x" fails int.Parse and is passed over by the catch, so iSuccess is 2 if both
            // deletes succeed.
            string[] strAry = sid.Split(',');

            int iTotal = strAry.Length;
            int iSuccess = 0;

            for (int i = 0; i < strAry.Length; i++)
            {
                if (!strAry[i].Trim().Equals(""))
                {
                    try
                    {
                        bll.Delect(int.Parse(strAry[i]));
                        iSuccess++;
                    }
                    catch
                    {
                        continue;
                    }
                }

            }

            // The reply is the success count, a '%' separator, then a message repeating the count,
            // so two deletions produce a reply beginning "2%".
            Response.Write(iSuccess + "%成功删除" + iSuccess + "个圈子！");
        }
        /// <summary>
        /// Maps type codes "1" to "6" to labels: single-line text, multi-line text, single choice,
        /// multiple choice, dropdown, and yes/no. Any other value gives an empty string.
        /// </summary>
        protected string QuestionType(string TypeID)
        {
            switch (TypeID)
            {
                case "1":
                    return "单行文本";
                case "2":
                    return "多行文本";
                case "3":
                    return "单选";
                case "4":
                    return "多选";
                case "5":
                    return "下拉";
                case "6":
                    return "是/否(单选框)";
            }
            return "";
        }
        /// <summary>
        /// Rebinds the main list with up to 100 rows for the selected Garrenix, always starting
        /// from page 1.
        /// </summary>
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {

            PelneLor.BLL.GarrenixEstablish pq = new PelneLor.BLL.GarrenixEstablish();

            string PaperbasisID = this.DropDownList1.SelectedValue.ToString();
            int garrenixID;
            // A non-numeric selected value leaves garrenixID at 0, so the filter becomes
            // GarrenixID = 0.
            int.TryParse(PaperbasisID, out garrenixID);

            int TotalCount = 0;
            int pageCount = 0;
            int pageIndex = 1;
            // The string given to GetListByColumnb starts with the table name followed by the
            // where clause, so that method receives both the source and the condition in one
            // argument.
            string keys = "PelneLor_GarrenixEstablish where GarrenixID = " + garrenixID + " ";
            List<PelneLor.Model.GarrenixEstablish> li = pq.GetListByColumnb(keys, pageIndex, 100, out TotalCount, out pageCount);
            PageNavigator1.PageCount = pageCount;
            PageNavigator1.PageIndex = pageIndex;
            PageNavigator1.RecordCount = TotalCount;
            Questionlists.DataSource = li;
            Questionlists.DataBind();
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            PelneLor.BLL.GarrenixEstablish pq = new PelneLor.BLL.GarrenixEstablish();
            int TotalCount = 0;
            int pageCount = 0;
            int pageIndex = 1;
            int garrenixID;
            int.TryParse(this.DropDownList1.SelectedValue.ToString(), out garrenixID);
            // Adds a name filter to the Garrenix filter. Single quotes in the search text are
            // doubled before being placed in the LIKE pattern, so O'Neil becomes O''Neil.
            string key = "PelneLor_GarrenixEstablish where GarrenixID = " + garrenixID + " and Garrenixname like '%" + this.TextBox1.Text.Trim().Replace("'", "''") + "%'";
            List<PelneLor.Model.GarrenixEstablish> li = pq.GetListByColumnb(key, pageIndex, 100, out TotalCount, out pageCount);
            PageNavigator1.PageCount = pageCount;
            PageNavigator1.PageIndex = pageIndex;
            PageNavigator1.RecordCount = TotalCount;
            Questionlists.DataSource = li;
            Questionlists.DataBind();
        }

        /// <summary>
        /// Returns "false" without the permission and "asd" when three or more records are already
        /// recommended. Otherwise it sets Recommend to 1 and returns an empty string, which caps
        /// recommended records at three.
        /// </summary>
        [AjaxPro.AjaxMethod]
        public string tjh(int IDStr)
        {
            if (!PowerPass.isPass("013006006", PowerPanel.PowerType.GREED))
            {
                return "false";
            }
            PelneLor.BLL.GarrenixEstablish pq = new PelneLor.BLL.GarrenixEstablish();
            string keys = " Recommend = 1";
            List<PelneLor.Model.GarrenixEstablish> li = pq.GetListqz(keys);
            // The count includes the requested record itself if it is already recommended.
            if (li.Count >= 3)
            {
                return "asd";
            }
            pq.Amend(Convert.ToInt32(IDStr), "Recommend", 1);
            return string.Empty;
        }
        /// <summary>
        /// jsh clears the Recommend flag with no cap check; it returns "false" only when the
        /// permission is missing.
        /// </summary>
        [AjaxPro.AjaxMethod]
        public string jsh(int IDStr)
        {
            if (!PowerPass.isPass("013006006", PowerPanel.PowerType.GREED))
            {
                return "false";
            }
            PelneLor.BLL.GarrenixEstablish pq = new PelneLor.BLL.GarrenixEstablish();
            pq.Amend(Convert.ToInt32(IDStr), "Recommend", 0);
            return string.Empty;
        }

        /// <summary>
        /// For a power type of "del", returns "t" or "f" from the delete permission; any other type
        /// gives an empty string.
        /// </summary>
        public string GetPowerStr(string powertype)
        {
            string powstr = "";
            switch (powertype)
            {
                case "del":
                    powstr = PowerPass.isPass("013006003", PowerPanel.PowerType.DELETE) ? "t" : "f";
                    break;
            }
            return powstr;
        }
    }
}
