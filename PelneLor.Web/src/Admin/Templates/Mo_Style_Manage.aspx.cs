/*
 * Admin list of style sheets from the YX_Css table. Its delete action removes both the database
 * row and the matching .css file under ~/Skins/. On first load, a request carrying Css_ID, cssName
 * and action=del is checked for the delete right and passed to DelAction before BindData fills the
 * repeater. ShowTP looks up a template scheme name for the repeater. Errors in all three methods
 * are swallowed.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using PelneLor.DBUtility;
using Shop.Web.UI;
using PowerTree;

namespace PelneLor.Web.Admin.Templates
{
    public class Mo_Style_Manage : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Repeater Css_List;

        BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerPass.isPass("010004000", PowerPanel.PowerType.查看))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有查看该页面的权限！", "../index.aspx");
            }
            if (!IsPostBack)
            {
                #region 操作
                // All three values are needed; a missing cssName skips the delete even when an id
                // is given.
                if (!string.IsNullOrEmpty(Request["Css_ID"]) && !string.IsNullOrEmpty(Request["cssName"]) && Request["action"] == "del")
                {
                    if (!PowerPass.isPass("010004003", PowerPanel.PowerType.删除))
                    {
                        bp = new BasePage();
                        bp.PageError("对不起，你没有删除风格样式的权限！", "../index.aspx");
                    }
                    else
                    {
                        DelAction(Request["Css_ID"], Request["cssName"]);
                    }
                }
                #endregion
                BindData();
            }
        }


        #region 删除样式
        /// <summary>
        /// 删除样式
        /// </summary>
        /// <param name="_id">ID</param>
        /// <param name="_cssName">路径</param>
        public void DelAction(string _id, string _cssName)
        {
            try
            {

                // The row is removed first. int.Parse keeps the id numeric; a non-numeric id
                // throws here, so neither the row nor the file is touched.
                SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, "delete from YX_Css where Css_ID=" + int.Parse(_id));
                PelneLor.Common.FileAccessHelper fh = new PelneLor.Common.FileAccessHelper();
                // The Skins folder is resolved to a full path ending in a separator, so the prefix
                // test below cannot match a sibling folder such as "Skins2".
                string skinsDir = System.IO.Path.GetFullPath(Server.MapPath("~/Skins/"));
                if (!skinsDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                {
                    skinsDir += System.IO.Path.DirectorySeparatorChar;
                }
                // The file path is built from the requested cssName and then resolved, so ".."
                // segments are collapsed before the check.
                string cssPath = System.IO.Path.GetFullPath(Server.MapPath("~/Skins/" + _cssName + ".css"));
                // Only a file that resolves inside the Skins folder is deleted. "../web" would
                // resolve outside it and be left alone, even though the database row is already
                // gone. Case is ignored in the comparison.
                if (cssPath.StartsWith(skinsDir, StringComparison.OrdinalIgnoreCase))
                {
                    fh.Delete(cssPath);
                }
            }
            catch
            {
            }
        }
        #endregion

        #region 数据绑定
        /// <summary>
        /// 数据绑定
        /// </summary>
        public void BindData()
        {
            try
            {
                // Every row and column of YX_Css is bound, with no paging.
                string strselect = "select * from YX_Css";
                Css_List.DataSource = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, strselect);
                Css_List.DataBind();
            }
            catch
            {
            }
        }
        #endregion

        #region 模板类型
        /// <summary>
        /// 模板类型
        /// </summary>
        public string ShowTP(string _id)
        {
            string strHr = "";
            if (!string.IsNullOrEmpty(_id))
            {
                try
                {
                    // A null or empty id skips the query. A non-numeric id throws in int.Parse,
                    // and any query error is caught; both leave "".
                    strHr = (string)SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, "select TP_Name from YX_TemplateProgramme where TP_ID=" + int.Parse(_id));
                }
                catch
                {
                }
            }
            return strHr;
        }
        #endregion
    }
}
