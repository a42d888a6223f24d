/*
 * Lists the questions of one survey twenty per page and deletes them through a separate form post.
 * Every request first checks the view permission. A post with non-empty Option and ID fields is
 * handled as a command: "del" deletes the comma-separated ids, and every command ends the response
 * with only its result text. Other requests bind page 1 on first load, and PageNavigator1's page
 * event rebinds the chosen page through StartLoad.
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
using PelneLor.Common;
using PelneLor.Web.Admin.Control;
using Shop.Web.UI;
using System.Collections.Generic;
using PowerTree;

namespace PelneLor.Web.Admin.Questionnaire
{
    public partial class QuestionList : System.Web.UI.Page
    {
        private PelneLor.BLL.QuestionList datab = new PelneLor.BLL.QuestionList();
        BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            //权限检查
            if (!PowerPass.isPass("013003000", PowerPanel.PowerType.View))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有查看该页面的权限！", "../index.aspx");
            }
            // Attached on every request, because event handlers do not survive between requests
            // and postbacks need it to reach StartLoad.
            PageNavigator1.OnPageChange += new PageChangeHandler(PageNavigator1_PageChange);

            if(Request.Form["Option"]!=null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"]!=null && !Request.Form["ID"].Trim().Equals(""))
            {
                string option = Request.Form["Option"].Trim();
                if(option.Equals("del"))
                {
                    //权限检查
                    if (!PowerPass.isPass("013003003", PowerPanel.PowerType.Delete))
                    {
                        bp = new BasePage();
                        bp.PageError("对不起，你没有删除调查问题的权限！", "../index.aspx");
                    }
                    else
                    {
                        string idStr=Request.Form["ID"].Trim();
                        del(idStr);
                    }
                }
                // Ending here skips the list binding, so the body holds only the delete result, or
                // nothing for other options.
                Response.End();
            }
            else
            {
                if(!IsPostBack)
                {
                    StartLoad(1);
                }

            }
        }

        protected void PageNavigator1_PageChange(Object sender, int PageIndex)
        {
            StartLoad(PageIndex);
        }

        protected void StartLoad(int PageIndex)
        {
            int total, pageCount;


            // Filters the QuestionID column by the SurveyID query value; total and pageCount come
            // back through out parameters for the navigator.
            List<PelneLor.Model.QuestionList> list = datab.GetListByColumn("QuestionID", Request.QueryString["SurveyID"], PageIndex, 20, out total, out pageCount);
            PageNavigator1.PageCount = pageCount;
            PageNavigator1.PageIndex = PageIndex;
            PageNavigator1.RecordCount = total;

            Questionlists.DataSource = list;
            Questionlists.DataBind();
        }

        protected void DataList1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {

        }

        /// <summary>
        /// Each non-blank id is deleted on its own, and an id that fails to convert or delete is
        /// skipped. For example, "3,x,7" deletes 3 and 7 and reports 2.
        /// </summary>
        private void del(string sid)
        {
            string[] splitArray = sid.Split(',');
            int total = splitArray.Length;
            int delCount = 0;
            for (int i = 0; i < splitArray.Length; i++)
            {
                if (!splitArray[i].Trim().Equals(""))
                {
                    
                    try
                    {
                        datab.Delete(Convert.ToInt32(splitArray[i]));
                        delCount++;
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
            // Writes the count, then "%", then the message with the count again, such as "2%"
            // followed by the text.
            Response.Write(delCount + "%成功删除" + delCount + "条信息！");
        }

        /// <summary>
        /// Maps type codes "1" to "6" to their display names; any other code, including null, gives
        /// an empty string.
        /// </summary>
        protected string QuestionType(string TypeID)
        {
            string questionType="";
            switch(TypeID)
            {
                case "1":
                    questionType="单行文本";
                    break;
                case "2":
                    questionType = "多行文本";
                    break;
                case "3":
                    questionType = "单选";
                    break;
                case "4":
                    questionType = "多选";
                    break;
                case "5":
                    questionType = "下拉";
                    break;
                case "6":
                    questionType = "是/否(单选框)";
                    break;
            }
            return questionType;
        
        }

    }
}
