/*
 * Shows and resets the stored answers of one questionnaire question, picked by the ID and SurveyID
 * query values. On load, after a view permission check, the question's QuestionDiscription text is
 * read. For SurveyID 1 or 2 it is shown as comma-separated text answers under the question
 * content. Otherwise it is parsed as "name,count" pairs joined by '|' and drawn as a vote bar
 * chart in Label1. The submit handler checks a modify permission, blanks the text or sets every
 * count to 0, then redirects to this page so the load path shows the new data.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.BLL;

namespace PelneLor.Web.Admin.Questionnaire
{
    public partial class Questiongl : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("013003000", PowerTree.PowerPanel.PowerType.View))
            {
                new global::Shop.Web.UI.BasePage().PageError("对不起，你没有查看该页面的权限！", "../index.aspx");
            }
            // Convert.ToInt32 turns a missing ID (null) into 0, and a non-numeric ID throws
            // FormatException.
            string strID = Request.QueryString["ID"];
            PelneLor.BLL.QuestionList q = new PelneLor.BLL.QuestionList();
            string s = q.GetId(Convert.ToInt32(strID)).QuestionDiscription;
            // SurveyID 1 and 2 hold free-text answers, and every other value holds vote counts.
            if (Request.QueryString["SurveyID"] == "1" || Request.QueryString["SurveyID"] == "2")
            {
                string strjj = q.GetId(Convert.ToInt32(strID)).QuestionContent;
                Get(s, strjj);
            }
            else
            {
                #region 查询结果
                // The total has to be known before any percentage is computed. For "A,3|B,1" it is
                // 4.
                string[] arList = s.Split(new Char[] { '|' });
                decimal decNumAll = 0;
                foreach (string str in arList)
                {
                    // Each segment needs a comma followed by a decimal number, or this line
                    // throws.
                    decNumAll += Convert.ToDecimal(str.Split(new Char[] { ',' })[1]);
                }
                GetResult(s, decNumAll);
                #endregion
            }
        }
        public void GetResult(string strContent, decimal decNumAll)
        {
            string[] arList = strContent.Split(new Char[] { '|' });
            string result = "";
            foreach (string str in arList)
            {
                string surveyItem = str.Split(new Char[] { ',' })[0].ToString();                           //问题名称
                decimal decItem = Convert.ToDecimal(str.Split(new Char[] { ',' })[1]);                    //问题选择了多少次
                // Continuing the example, B gives 1 / 4 * 100 = 25.00, which is used as both the
                // bar width and the label.
                decimal decPercent = GetPercent(decItem, decNumAll) * 100;                                      //计算选项百分比
                string strWidth = decPercent.ToString();                                                             //选项尺寸
                // Long decimals are truncated, not rounded, so 2/3 gives "66.66", cut from
                // 66.666….
                if (strWidth.Length > 5)
                {
                    strWidth = strWidth.Substring(0, 5);
                }
                //图形结果显示区设置
                result += "<tr><td width=100 style=font-size:9pt;text-align:center>"
                    + HttpUtility.HtmlEncode(surveyItem)
                    + "</td><td width=50 style= font-size: 9pt; color=red;text-align:center>"
                    + decItem + "票</td><td style=font-size:9pt><img src=../images/1_11.jpg height=10 width="
                    + strWidth + "%>"
                    + strWidth
                    + "%</td><td></td></tr>\n";
            }
            result = (result == null ? "" : result);
            this.Label1.Text = result;
        }

        public void Get(string strContent, string strjj)
        {
            // Here the whole text is a comma list with no counts. Each entry becomes its own
            // HTML-encoded row below the question row.
            string[] arList = strContent.Split(new Char[] { ',' });
            string result = "";
            result = "<tr><td width=100 colspan=3 style=font-size:9pt;text-align:center>" +
                 "问题：" +
                 HttpUtility.HtmlEncode(strjj)
                 + "</td></tr>\n";
            foreach (string str in arList)
            {
                result += ("<tr><td width=100 colspan=3 style=font-size:9pt;text-align:center>"
                      + HttpUtility.HtmlEncode(str)
                      + "</td></tr>\n");
            }
            this.Label1.Text = result;
        }
        /// <summary>
        /// Sums the integer before the comma in each '|' segment. An entry without a number there
        /// throws FormatException.
        /// </summary>
        public decimal GetNumAll(string strNum)
        {
            decimal decResult = 0;
            string[] arList = strNum.Split(new Char[] { '|' });
            foreach (string str in arList)
            {
                decResult += Convert.ToInt32(str.Split(new Char[] { ',' })[0].ToString());
            }
            return decResult;
        }
        /// <summary>
        /// 处理0的问题
        /// </summary>
        /// <param name="decItem">每选项中的总人数</param>
        /// <param name="decNumAll">总的投票人数</param>
        /// <returns></returns>
        public decimal GetPercent(decimal decItem, decimal decNumAll)
        {
            // With a total of 0, the count is divided by 1 instead, which avoids
            // DivideByZeroException.
            if (decNumAll == 0)
            {
                decNumAll++;
            }
            return decItem / decNumAll;

        }
        protected void submitButton_Click(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("013003004", PowerTree.PowerPanel.PowerType.Modify))
            {
                new global::Shop.Web.UI.BasePage().PageError("对不起，你没有修改问卷调查的权限！", "../index.aspx");
            }
            string strID = Request.QueryString["ID"];
            string sid = Request.QueryString["SurveyID"];
            PelneLor.BLL.QuestionList q = new PelneLor.BLL.QuestionList();
            if(Request.QueryString["SurveyID"]=="1"||Request.QueryString["SurveyID"]=="2")
            { 

                // Text answers are reset by storing a single space in place of the whole answer
                // list.
                q.Amend(Convert.ToInt32(strID), "QuestionDiscription", " ");
            }
            else
            {
                string s = q.GetId(Convert.ToInt32(strID)).QuestionDiscription;
                string[] arList = s.Split(new Char[] { '|' });
                string strDiscription = "";


                foreach (string str in arList)
                {
                    // Keeps each option name and sets its count to 0, prefixed with a space.
                    // "A,3|B,1" becomes " A,0| B,0".
                    string itemname = " " + str.Split(new Char[] { ',' })[0].ToString() + ",0";
                    if (strDiscription == "")
                    {
                        strDiscription = itemname;
                    }
                    else
                    {
                        strDiscription = strDiscription + "|" + itemname;
                    }
                }
                PelneLor.BLL.QuestionList q2 = new PelneLor.BLL.QuestionList();
                q2.Amend(Convert.ToInt32(strID), "QuestionDiscription", strDiscription);
            }

            // Passing SurveyID back keeps the reloaded page on the same display branch, so it
            // shows the reset values.
            System.Web.HttpContext.Current.Response.Redirect("Questiongl.aspx?ID="+strID+"&SurveyID="+sid);
        }
    }
}
