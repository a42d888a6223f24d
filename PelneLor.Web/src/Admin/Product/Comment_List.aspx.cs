/*
 * Lists product comments in the Questionlists repeater, 20 per page, with PageNavigator1 paging
 * through BLL.GetAll. Page_Load checks the view permission, handles a single delete given by
 * act=del and ID when the delete permission passes, and then binds page 1 on first load. The
 * operate button applies a bulk action from the op value to the checked cbID values through
 * operateCom. The public helpers turn row fields into text and markup for the repeater.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Model;

using PelneLor.Common;
using PowerTree;

namespace PelneLor.Web.Admin.Product
{
    public class Comment_List : System.Web.UI.Page
    {
        protected Repeater Questionlists;
        private global::Shop.Web.UI.BasePage bp = null;
        protected Button btnOpreate;
        protected PelneLor.Web.Admin.Control.PageNavigator PageNavigator1;
        protected Label lblTitle;
        private PelneLor.BLL.PelneLor_Comment BLL = new PelneLor.BLL.PelneLor_Comment();
        public PageSet ps;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerPass.isPass("013005001", PowerPanel.PowerType.View))  //判断是否有查看权限
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            // Attached on every request, so the navigator's page change event, raised after
            // Page_Load on postback, reaches StartLoad.
            this.PageNavigator1.OnPageChange += new PelneLor.Web.Admin.Control.PageChangeHandler(PageNavigator1_PageChange);
            // The delete runs before the first-load bind below, so on a first request page 1 is
            // bound after the comment is gone.
            if (Request["act"] == "del" && !string.IsNullOrEmpty(Request["ID"]) && PowerPass.isPass("013005003", PowerPanel.PowerType.Delete))
            {
                this.del(Request["ID"]);
            }
            if (!IsPostBack)
            {
                StartLoad(1);
            }
        }
        protected void PageNavigator1_PageChange(object sender, int PageIndex)
        {
            StartLoad(PageIndex);
        }
        protected void StartLoad(int PageIndex)
        {
            int total = 0; int pageCount = 0;
            // A single space is passed as the condition, so all comments are paged 20 at a time.
            List<PelneLor.Model.PelneLor_Comment> dt = BLL.GetAll(" ", PageIndex, 20, out total, out pageCount);          
            this.PageNavigator1.PageCount = pageCount;
            this.PageNavigator1.PageIndex = PageIndex;
            this.PageNavigator1.RecordCount = total;
            Questionlists.DataSource = dt;
            Questionlists.DataBind();
            
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (!(e.Row.DataItem is PelneLor.Model.PelneLor_CommentBook)) return;
            PelneLor.Model.PelneLor_CommentBook info = e.Row.DataItem as PelneLor.Model.PelneLor_CommentBook;
            if (info != null)
            {
            }
        }
        /// <summary>
        /// Without the delete permission this returns an empty string and deletes nothing.
        /// Otherwise a model with only CF_ID set is handed to the comment book layer's Delete.
        /// </summary>
        [AjaxPro.AjaxMethod]     //删除   
        public string PropertyDel(int Prop_ID)
        {
            if (!PowerPass.isPass("013005003", PowerPanel.PowerType.Delete))
            {
                return string.Empty;
            }
            PelneLor.BLL.PelneLor_CommentBook BLL = new PelneLor.BLL.PelneLor_CommentBook();
            PelneLor.Model.PelneLor_CommentBook info = new PelneLor.Model.PelneLor_CommentBook();
            info.CF_ID = Prop_ID;
            BLL.Delete(info);
            return string.Empty;
        }
        public string ProP_Type(string pID)
        {
            // Maps "1" to "4" to their input type labels; anything else, null included, falls to
            // the multi-line text label.
            string strIDs = " ";
            switch (pID)
            {
                case "1":
                    strIDs = "从下拉列表中选择";
                    break;
                case "2":
                    strIDs = "单选";
                    break;
                case "3":
                    strIDs = "多选";
                    break;
                case "4":
                    strIDs = "单行文本";
                    break;
                default:
                    strIDs = "多行文本";
                    break;
            }
            return strIDs;
        }
        public string ProP_Value(string pValue)
        {
            // Shows stored values as one comma list, so "a\nb" becomes "a,b"; null or empty gives
            // a red notice.
            if (!string.IsNullOrEmpty(pValue))
            {
                return pValue.Replace("\n", ",");
            }
            else
            {
                return "<font color=\"Red\">无可选值</font>";
            }
        }
        /// <summary>
        /// Builds a link to the product page that shows the product's name. Any failure, including
        /// a null model from GetIdModel, returns an error text instead.
        /// </summary>
        public string pro_Name(int pro_ID)    //相关商品 
        {
            try
            {
                PelneLor.BLL.Product probll = new PelneLor.BLL.Product();
                PelneLor.Model.Product proinfo = probll.GetIdModel(pro_ID);
                return "<a href=\"../../ProductContent.aspx?ID=" + pro_ID + "\" title=\"查看该商品\" target=\"_blank\">" + proinfo.Pro_Name + "</a>";
            }
            catch
            {
                return "查询相关商品出错！";
            }
        }
        /// <summary>
        /// 1 means audited; every other state shows the red not-audited markup.
        /// </summary>
        public string AuditingState(int Cmt_AuditingState, int cmtID)
        {
            return Cmt_AuditingState == 1 ? "已审核" : "<font color='red'>未审核<font>";
        }
        protected void btnOpreate_Click(object sender, EventArgs e)
        {
            // cbID carries the checked boxes' values, which the request collection joins with
            // commas when several boxes share that name. If nothing is checked, an alert is shown
            // and the method stops.
            string chkedBoxID = Request["cbID"];
            if (chkedBoxID == null || chkedBoxID.Trim().Length == 0)
            {
                alert.ResponseScript(this,"请选择数据项！");
                return;
            }
            PelneLor.BLL.PelneLor_Comment BLL = new PelneLor.BLL.PelneLor_Comment();
            try
            {
                // Only a return of 1 counts as success. Any other value shows the failure message,
                // and an exception shows the select prompt; each message then goes to "?", which
                // reloads the page without query values.
                int i = BLL.operateCom(Request["op"],chkedBoxID);
                if (i == 1)
                {
                    alert.showAndGo("操作成功！","?");
                    return;
                }              
                else
                {
                    alert.showAndGo("对不起，操作失败，请重试！","?");
                    return;
                }

            }
            catch
            {
                alert.showAndGo("请选择数据项！","?");
                return;
            }
        }
        public string updateStr(string title, int ID)
        {
            // Reply link carrying the comment id, with the title URL-encoded so it stays one query
            // value.
            return "<a href='comment.aspx?ID=" + ID + "&title=" + Server.UrlEncode(title) + "'>回复</a>";
        }
        /// <summary>
        /// Parses the id, rebinds page 1, then deletes and returns Delete's result as a string.
        /// StartLoad runs before Delete, so that bind still includes the row. A non-numeric id or a
        /// failing delete returns "0".
        /// </summary>
        public string del(string Cmt_ID)
        {
            try
            {
                int ID = int.Parse(Cmt_ID);
                PelneLor.BLL.PelneLor_Comment bll = new PelneLor.BLL.PelneLor_Comment();                
                StartLoad(1);
                return Convert.ToString(bll.Delete(ID));
            }
            catch
            {
                return "0";
            }
        }
        /// <summary>
        /// Returns "t" or "f" for the "del" delete permission, and an empty string for any other
        /// type.
        /// </summary>
        public string GetPowerStr(string powertype)
        {
            string PowerStr = "";
            switch (powertype)
            {
                case "del":
                    PowerStr = PowerPass.isPass("013005003", PowerPanel.PowerType.Delete) ? "t" : "f";
                    break;               
                default:
                    break;
            }
            return PowerStr;
        }
    }
}
