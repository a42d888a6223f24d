/*
 * Lists the applicants of one group-buy, identified by gbid, with paging, and also serves two
 * commands posted from client script. Option=del with a comma-separated ID list deletes each
 * numeric ID and replies with a fixed message. Option=review sets each listed record's State to 1
 * and writes one result message per ID. Both commands end the response before the page renders.
 * Otherwise page 1 is shown on the first load, and PageNavigator1's page-change event rebinds the
 * Repeater to the chosen page. The Repeater markup calls GetStateStr and IsReview to turn a state
 * number into text and into a review link.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Common;

namespace PelneLor.Web.Membercenter
{
    public partial class ProposerList : System.Web.UI.Page
    {
        public int gbid = 0;
        PelneLor.BLL.PelneLor_ProposerList plBll = new BLL.PelneLor_ProposerList();
        PelneLor.BLL.PelneLor_GroupBuy1 gbBll = new BLL.PelneLor_GroupBuy1();
        PelneLor.BLL.Pro_intePurchase ipBll = new BLL.Pro_intePurchase();
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Repeater Repeater1;
        protected PelneLor.Web.Admin.Control.PageNavigator PageNavigator1;
        public PageSet ps;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The handler is attached on every request, postbacks included, so the navigator's
            // page-change event can reach StartPage.
            PageNavigator1.OnPageChange += new PelneLor.Web.Admin.Control.PageChangeHandler(PageNavigator1_OnPageChange);
            // gbid stays 0 when the parameter is missing or non-numeric, and StartPage then binds
            // nothing.
            if (WebUtility.isNumeric(Request.Params["gbid"]))
            {
                gbid = Convert.ToInt32(Request.Params["gbid"]);
            }
            if (!string.IsNullOrEmpty(Request.Params["Option"])
                && Request.Params["Option"] == "del"
                && !string.IsNullOrEmpty(Request.Params["ID"]))
            {
                //1、团款
                float money = 0;
                // money is set to the deposit only when the group-buy exists and exactly one
                // purchase record with a positive deposit matches its product; otherwise it stays
                // 0.
                Model.PelneLor_GroupBuy1 gbModel = gbBll.GetModel(gbid);
                if (gbModel != null)
                {
                    string wherestr = "Pro_ID='" + gbModel.ProID + "'";
                    List<Model.Pro_intePurchase> myList = ipBll.GetList(wherestr);
                    if (myList.Count == 1 && myList[0].Pur_Deposit > 0)
                    {
                        money = Convert.ToSingle(myList[0].Pur_Deposit);
                    }
                }

                // Non-numeric entries are skipped. Example: "4,x,9" deletes 4 and 9.
                string[] id = Request.Params["ID"].Split(new char[] { ',' });
                for (int i = 0; i < id.Length; i++)
                {
                    if (WebUtility.isNumeric(id[i]))
                        Delete(Convert.ToInt32(id[i]), money);
                }

                // The same message is written whether or not any ID was actually deleted.
                Response.Write("数据成功删除.");
                Response.End();
            }
            // Option is compared case-insensitively here, while del above must be lowercase; a del
            // request has already ended the response before this point.
            if (!string.IsNullOrEmpty(Request.Params["Option"]) 
                && Request.Params["Option"].ToLower() == "review" 
                && !string.IsNullOrEmpty(Request.Params["ID"]))
            {
                string[] id = Request.Params["ID"].Split(new char[]{','});
                for (int i = 0; i < id.Length; i++)
                {
                    if (WebUtility.isNumeric(id[i]))
                    Review(Convert.ToInt32(id[i]));
                }
                // The output is Review's messages for each numeric ID, joined with no separator.
                Response.End();
            }
            if (!this.Page.IsPostBack)
            {
                StartPage(1);
            }
        }
        void PageNavigator1_OnPageChange(object send, int nPageIndex)
        {
            StartPage(nPageIndex);

        }

        private void StartPage(int PageIndex)
        {
            int recordCount = 0;
            int pageCount = 0;
            if (gbid > 0)
            {
                string strWhere = " gb.id='" + gbid + "'";
                // The page size is fixed at 20. The total record and page counts come back through
                // the out parameters and are copied to the navigator.
                DataTable myTable = plBll.GetPages(20, PageIndex, out recordCount, out pageCount, strWhere);
                PageNavigator1.PageCount = pageCount;
                PageNavigator1.PageIndex = PageIndex;
                PageNavigator1.RecordCount = recordCount;
                Repeater1.DataSource = myTable;
                Repeater1.DataBind();
            }
        }
        private void Delete(int id, float money)
        {
            plBll.Delete(id);
            
        }

        /// <summary>
        /// Maps state codes 0 to 6 to display text; a non-numeric value or any other number gives
        /// an empty string.
        /// </summary>
        public string GetStateStr(object obj)
        {
            string str = string.Empty;
            if (WebUtility.isNumeric(obj))
            {
                switch (Convert.ToInt32(obj.ToString()))
                {
                    case 0:
                        str = "等待发起人审核";
                        break;
                    case 1:
                        str = "审：审核成功";
                        break;
                    case 2:
                        str = "审：团购中";
                        break;
                    case 3:
                        str = "审：等待会员应标";
                        break;
                    case 4:
                        str = "审：活动结束";
                        break;
                    case 5:
                        str = "审：流标[不符团购标准]";
                        break;
                    case 6:
                        str = "审：流标[没有极时应标]";
                        break;
                }
            }
            return str;
        }

        private void Review(int id)
        {
            string str = string.Empty ;
            // Only the first record matching the ID is updated, to State 1, which GetStateStr
            // shows as a successful review.
            List<Model.PelneLor_ProposerList> myList = plBll.GetList(" ID='" + id + "'");
            if (myList.Count > 0)
            {               
                try
                {
                    myList[0].State = 1;
                    plBll.Update(myList[0]);
                    str = "审核成功";
                }
                catch(SystemException ex)
                {
                    str = "审核失败";
                    // The error is rethrown with only its message, so the write below is skipped
                    // and the exception leaves the request.
                    throw new Exception(ex.Message);
                }
            }
            else
            {
                str = "没有数据被修改";
            }
            Response.Write(str);
        }
        /// <summary>
        /// Only state 0, awaiting review, gets a clickable link that calls the client-side Update
        /// function with the id and "update". Other states get plain text, and non-numeric input
        /// gives an empty string.
        /// </summary>
        public string IsReview(object statestr,object id)
        {
            string str = string.Empty;
            if (WebUtility.isNumeric(statestr) && WebUtility.isNumeric(id))
            {
                int sta = Convert.ToInt32(statestr);
                //审核操作完成，就变成灰色不能再次操作
                if (sta == 0)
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
    }
}
