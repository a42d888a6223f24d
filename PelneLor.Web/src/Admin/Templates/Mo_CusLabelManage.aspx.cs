/*
 * Admin list of custom template labels, twenty per page, with a delete action driven by query
 * values. The page number comes from the page query value on every request. On first load, a
 * LabelID with action=del removes that label. BindData then fills the repeater for the LabelKindID
 * filter, or for labels of the default template scheme, and stores the paging links in
 * ShowPageText. CutString and GetKindName format values for the repeater.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.DBUtility;
using PelneLor.TemplateAction;
using PelneLor.Common;
using Shop.Web.UI;
using PowerTree;

namespace PelneLor.Web.Admin.Templates
{
    public class Mo_CusLabelManage : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Repeater CusLabel_List;

        /// <summary>
        /// One-based; set from the page query value on every request.
        /// </summary>
        public int pageIndexNow = 1;//设置初始为第一页
        /// <summary>
        /// Paging markup built by BindData; it stays empty if binding fails.
        /// </summary>
        public string ShowPageText = "";

        BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerPass.isPass("011002000", PowerPanel.PowerType.查看))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            #region 获取当前URL地址
            if (Request.QueryString["page"] != null)     //如果存在page值            
            {
                try   //尝试转换其是否包含类型错误               
                {
                    // A value that is not a number, or is too large for an int, lands in the catch
                    // and gives page 1; zero or negative values pass through unchanged.
                    pageIndexNow = Convert.ToInt32(Request.QueryString["page"]);
                }
                catch  //有类型错误，则设为第一页               
                {
                    pageIndexNow = 1;
                }
            }
            else
            {
                pageIndexNow = 1;  //如果不存在page则为第一页               
            }
            #endregion
            if (!IsPostBack)
            {
                #region 操作
                // The delete runs before binding, so the list that is shown no longer contains the
                // removed label.
                if (!string.IsNullOrEmpty(Request["LabelID"]) && Request["action"] == "del")
                {
                    if (!PowerPass.isPass("011002003", PowerPanel.PowerType.删除))
                    {
                        bp = new BasePage();
                        bp.PageError("对不起，你没有删除自定义标签的权限！", "../index.aspx");
                    }
                    else
                    {
                        try
                        {
                            // Failures are ignored, and the list is still bound.
                            CusLabelDo.DelCusLabel(Request["LabelID"]);
                        }
                        catch
                        {
                        }
                    }
                }
                #endregion
                if (!string.IsNullOrEmpty(Request["LabelKindID"]))
                {
                    BindData(Request["LabelKindID"]);
                }
                else
                {
                    BindData("");
                }
            }
        }
        #region 绑定数据
        public void BindData(string _where)
        {
            // Without a kind filter, labels are limited to those whose CusLabel_Colour is a
            // template scheme id with TP_IsDefault=1.
            string strWhere = " CusLabel_Colour in (Select TP_ID from YX_TemplateProgramme where TP_IsDefault=1)";
            if (!string.IsNullOrEmpty(_where))
            {
                int kindId;
                // A non-numeric kind leaves kindId at 0, so "abc" filters on CusLabel_Kind=0. A
                // kind filter replaces the default-scheme condition rather than adding to it.
                int.TryParse(_where, out kindId);
                strWhere = " CusLabel_Kind=" + kindId;
            }
            try
            {
                DataSelect myPager = new DataSelect();
                // Twenty rows per page at pageIndexNow, keyed on CusLabel_ID.
                CusLabel_List.DataSource = myPager.PageSelect("YX_CusLabels", "CusLabel_ID,CusLabel_Name,CusLabel_Des,CusLabel_Content,CusLabel_Date,CusLabel_Kind,CusLabel_Colour", "CusLabel_ID", 20, pageIndexNow, 1, strWhere);
                CusLabel_List.DataBind();
                // The links carry the current LabelKindID, so paging stays within the same filter.
                ShowPageText = myPager.PageText("Mo_CusLabelManage.aspx?LabelKindID=" + Request["LabelKindID"]);
            }
            catch
            {
            }
        }
        #endregion

        #region 截取字符串
        /// <summary>
        /// 截取字符串
        /// </summary>
        /// <param name="str">字符串</param>
        public string CutString(string str)
        {
            // ".." is appended to every result, whatever the length of the input.
            return WebUtility.GetLenghtAll(str, 12) + "..";
        }
        #endregion

        #region 取得标签类型名称
        /// <summary>
        /// 取得标签类型名称
        /// </summary>
        public string GetKindName(string _kindId)
        {
            // A null or empty kind id returns a red HTML "不详" marker instead of a lookup.
            if (!string.IsNullOrEmpty(_kindId))
            {
                return PelneLor.TemplateAction.CusLabelDo.GetSingleLabelKindName(_kindId);
            }
            else
            {
                return "<font color='red'>不详</font>";
            }
        }
        #endregion
    }
}
