/*
 * Lists comment-book entries for admins in a paged GridView and offers an AjaxPro call that
 * deletes one entry by ID. Page_Load registers the class for AjaxPro, checks view rights and then
 * binds the grid. BindData reads the requested page from pageIndex only when an Event value is
 * present, then clamps it to the last page. ProP_Type and ProP_Value are public formatters: one
 * turns a type code into a label, the other turns newline-separated values into a comma list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;



using PelneLor.BLL;
using PelneLor.Model;

namespace PelneLor.Web.Admin.Product
{
    public class CommentForm_List : System.Web.UI.Page
    {
        protected GridView GridView1;
        protected Label lblTitle;

        private PelneLor.BLL.PelneLor_CommentBook BLL = new PelneLor.BLL.PelneLor_CommentBook();
        global::Shop.Web.UI.BasePage bp = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Registered on each load so the page's client script can call PropertyDel.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(CommentForm_List));
            if (!PowerTree.PowerPass.isPass("013009000", PowerTree.PowerPanel.PowerType.取页面数据))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
                Response.End();
            }

            if (!IsPostBack)
            {
                BindData();
            }

            // A postback rebinds only when it carries a non-empty Event value.
            if (!IsPostBack || (Request["Event"] != null && Request["Event"] != ""))
            {
                BindData();
            }
        }

        /// <summary>
        /// Set by BindData from the row count, the shared page size and the current index.
        /// </summary>
        public PelneLor.Common.PageSet ps;
        //页面数据绑定    
        private void BindData()
        {
            //计算页码
            int pindex = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            // Negative indexes become 0; a non-numeric pageIndex already made int.Parse throw.
            if (pindex < 0)
                pindex = 0;


            // Without an Event value the requested index is dropped and the first page is shown.
            if (Request["Event"] == null || Request["Event"] == "")
                pindex = 0;
            PelneLor.BLL.PelneLor_CommentBook bll = new PelneLor.BLL.PelneLor_CommentBook();
            List<PelneLor.Model.PelneLor_CommentBook> lt = bll.GetAll();

            GridView1.DataSource = lt;
            ps = new PelneLor.Common.PageSet(lt.Count, PelneLor.Common.PageSet.PageSize, pindex);
            // Clamps to the last page; for example, with a PageCount of 3, a requested index of 5
            // becomes 2.
            if (ps.PageCount <= pindex + 1)
                pindex = ps.PageCount - 1;
            GridView1.PageSize = PelneLor.Common.PageSet.PageSize;
            GridView1.PageIndex = pindex;
            //设置无数据显示时的样式
            if (lt.Count < 1)
            {
                GridView1.BackColor = System.Drawing.Color.White;
            }

            GridView1.DataBind();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
        }
        //AjaxPro 删除留言
        [AjaxPro.AjaxMethod]
        public string PropertyDel(int Prop_ID)
        {
            // Without delete rights the call returns the string "false" and deletes nothing; a
            // delete returns an empty string.
            if (!PowerTree.PowerPass.isPass("013009003", PowerTree.PowerPanel.PowerType.删除))
            {
                return "false";
            }
            else
            {
                PelneLor.BLL.PelneLor_CommentBook bll = new PelneLor.BLL.PelneLor_CommentBook();
                PelneLor.Model.PelneLor_CommentBook model = new PelneLor.Model.PelneLor_CommentBook();
                // Only CF_ID is set on the model, so the delete goes by that ID alone.
                model.CF_ID = Prop_ID;
                bll.Delete(model);
                return "";
            }
        }
        //设置属性类型
        public string ProP_Type(string pID)
        {
            string ProP_Type = "";
            // Codes 1 to 4 map to dropdown, radio, checkbox and single-line text labels; any other
            // value, null included, maps to multi-line text.
            switch (pID)
            {
                case "1":
                    ProP_Type = "从下拉列表中选择";
                    break;
                case "2":
                    ProP_Type = "单选";
                    break;
                case "3":
                    ProP_Type = "多选";
                    break;
                case "4":
                    ProP_Type = "单行文本";
                    break;
                default:
                    ProP_Type = "多行文本";
                    break;
            }
            return ProP_Type;
        }
        //非文本类型替换换行符为“，”
        public string ProP_Value(string pValue)
        {
            // Null or empty input returns a red HTML marker; otherwise only \n is replaced, so
            // \r\n line ends keep the \r before each comma.
            if (!string.IsNullOrEmpty(pValue))
            {
                return pValue.Replace("\n", ",");
            }
            else
            {
                return "<font color=\"Red\">无可选值</font>";
            }
        }
    }
}
