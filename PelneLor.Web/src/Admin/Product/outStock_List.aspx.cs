/*
 * Admin list of out-of-stock registrations with paging and deletion. Page_Load checks view
 * permission and subscribes the pager's page-change event. It then serves a query-style delete
 * (act=del with OOS_ID) and binds page 1 on first load. StartLoad asks the business layer for one
 * page and feeds the returned totals to PageNavigator1 before binding the repeater.
 * btnOpreate_Click deletes the rows whose checkboxes were posted as cbID. linkInfo, proInfo and
 * GetPowerStr build the display strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;
using Shop.Web.UI;
using PowerTree;

namespace PelneLor.Web.Admin.Product
{
    /// <summary>
    /// 缺货登记
    /// </summary>
    public partial class outStock_List : System.Web.UI.Page
    {
        public PelneLor.Common.PageSet ps;
        private BasePage bp = new BasePage();
        /// <summary>
        /// Shared business object for loading pages and the single-row delete.
        /// </summary>
        private PelneLor.BLL.PelneLor_OutOfStock BLL = new PelneLor.BLL.PelneLor_OutOfStock();
        protected void Page_Load(object sender, EventArgs e)
        {

            if(!PowerPass.isPass("013011000",PowerPanel.PowerType.Look))
            {
                bp.PageError("对不起，你没有修改商品的权限！", "../index.aspx");
            }

            // Event subscriptions are not kept between requests, so this runs on every load;
            // without it a page change would never reach StartLoad.
            PageNavigator1.OnPageChange += new Admin.Control.PageChangeHandler(PageNavigator1_PageChange);

            // Request[...] searches the query string, form, cookies and server variables, so the
            // delete works from a plain link.
            if (Request["act"] == "del" && !string.IsNullOrEmpty(Request["OOS_ID"]))
            {
                if (!PowerPass.isPass("013011003", PowerPanel.PowerType.Del))
                {
                    bp.PageError("对不起，你没有删除缺货登记信息的权限！", "../index.aspx");
                }
                else
                {
                    try
                    {
                        // The OOS_ID value is passed to Del unchanged as a string.
                        BLL.Del(Convert.ToString(Request["OOS_ID"]));
                        // "?" as the target is the current page with an empty query string, so the
                        // delete parameters are not sent again.
                        alert.showAndGo("缺货登记信息删除成功！", "?");
                    }
                    catch 
                    {
                        // Any exception from Del is caught and reported the same way.
                        alert.showAndGo("对不起，标签删除失败，请重试！", "?");
                    }
                }
            }
 
            if(!IsPostBack)
            {
                // This pager is 1-based, so the first page is 1 rather than 0.
                StartLoad(1);
            }

        }

        protected void PageNavigator1_PageChange(object sender, int PageIndex)
        {
            this.StartLoad(PageIndex);
        }

        protected void StartLoad(int PageIndex)
        {
            int TotalCount = 0, Pages = 0;
            // An empty filter string asks for all rows; the two out values give the totals the
            // pager needs.
            List<PelneLor.Model.PelneLor_OutOfStock> QuestionList = BLL.GetList("", PageIndex, PageSet.PageSize, out TotalCount, out Pages);

            PageNavigator1.PageCount = Pages;
            PageNavigator1.PageIndex = PageIndex;
            PageNavigator1.RecordCount = TotalCount;
            Questionlists.DataSource = QuestionList;
            Questionlists.DataBind();
        }


        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {

        }




        #region 批量删除
        protected void btnOpreate_Click(object sender, EventArgs e)
        {
            if(!PowerPass.isPass("013011003",PowerPanel.PowerType.Del))
            {
                bp.PageError("对不起，你没有删除缺货登记信息的权限！", "../index.aspx");
            }

            // Several checked boxes sharing the name cbID arrive as one comma-joined value; a
            // missing field is treated as empty.
            string wherestr = Request["cbID"] ?? "";
            if (wherestr.Trim().Length == 0)
            {
                bp.PageError("请选择数据项！", "javascript:history.back();", true);
            }
            else
            {
                PelneLor.BLL.PelneLor_OutOfStock Bll = new PelneLor.BLL.PelneLor_OutOfStock();
                // Only a return value of exactly 1 counts as success; anything else shows the
                // parameter error page.
                if (Bll.Del(Request["cbID"]) == 1)
                {
                    bp.PageRight("缺货登记信息删除成功！。<li><a href=\"outStock_List.aspx\" class=\"reshow\">返回缺货登记管理</a></li>", "outStock_List.aspx", true);
                }
                else
                {
                    bp.PageError("错误的参数！", "javascript:history.back();", true);
                }
            
            }
            #endregion

        }
        /// <summary>
        /// 用户联系方式信息
        /// </summary>
        /// <param name="OOS_Telephone"></param>
        /// <param name="OOS_Mobile"></param>
        /// <param name="OOS_QQ"></param>
        /// <param name="OOS_Email"></param>
        /// <param name="OOS_MSN"></param>
        /// <returns></returns>
        public string linkInfo(string OOS_Telephone,string OOS_Mobile,string OOS_QQ,string OOS_Email,string OOS_MSN)
        {
            // Builds one newline-separated block in the order telephone, mobile, email, MSN, QQ,
            // which differs from the parameter order; the last line has no trailing newline.
            string str = "";
            str += "固定电话：" + OOS_Telephone + "\n";
            str += "移动电话：" + OOS_Mobile + "\n";
            str += "电子邮件：" + OOS_Email + "\n";
            str += "MSN：" + OOS_MSN + "\n";
            str += "QQ：" + OOS_QQ;
            return str;
        }
        /// <summary>
        /// 格式化缺货表商品字段
        /// </summary>
        /// <param name="proList"></param>
        /// <returns></returns>
        public string proInfo(string proList)
        {
            StringBuilder str = new StringBuilder();
            #region 处理或查询字段数据，查询出相关商品信息

            // proList must hold two halves around one separator, or index [1] throws; each half is
            // then split into a list.
            string[] ProIDClassIDStr = proList.Split(Convert.ToChar(124));
            string[] ProIDEach = ProIDClassIDStr[0].Split(Convert.ToChar(44));
            string[] ClassIDEach = ProIDClassIDStr[1].Split(Convert.ToChar(44));
            PelneLor.BLL.Pro_Categories pcBLL = new PelneLor.BLL.Pro_Categories();
            Model.Pro_Categories pcMod = new Model.Pro_Categories();
            // Only the first half is sent to the lookup; the returned rows are paired by position
            // with the second half's entries.
            DataSet pcDS = pcBLL.PelneLor_getClassByIDList(ProIDClassIDStr[0]);
            if (pcDS.Tables[0].Rows.Count > 0)
            {
                for(int i=0;i<pcDS.Tables[0].Rows.Count;i++)
                {
                    // Row i is paired with entry i of the second list, so more rows than entries
                    // throws an index error.
                    str.Append(pcDS.Tables[0].Rows[i]["ProC_Name"] + "==》"+ClassIDEach[i]+"<br />");
                }

            }
            #endregion
            return str.ToString();
        }
        #region 获取权限
        public string GetPowerStr(string powertype)
        {
            string result = "";
            switch (powertype)
            {
                case "del":
                    // Returns "t" or "f" for "del"; any other powertype yields an empty string.
                    result = PowerTree.PowerPass.isPass("013011003", PowerPanel.PowerType.Del) == false ? "f" : "t";
                    break;
            }
            return result;
        }
        #endregion
    }
}
