/*
 * Adds or edits one questionnaire question. On first load the Action query value is kept in
 * ViewState and checked against the add or modify permission. An ID query value loads that
 * question into the form. On submit the form is turned back into a QuestionList model, created or
 * amended according to the stored Action, and the browser is sent back to the list for the same
 * SurveyID. Options for choice questions are stored as "text,count|text,count", while the form
 * shows only "text|text".
 */
using System;
using PelneLor.Common;
using Shop.Web.UI;
using System.Collections.Generic;
using PelneLor.BLL;
using PelneLor.Model;
using System.IO;
using PowerTree;
using System.Web.SessionState;
using System.Web;
using PelneLor.Web.Admin.Questionnaire;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace PelneLor.Web.Admin.Questionnaire
{
    public partial class Question : System.Web.UI.Page
    {
        protected string LineOption = "none";
        BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {            
            //判断授权
            if (!IsPostBack && Request.QueryString["Action"] != string.Empty)
            {
                string Action = Request.QueryString["Action"];
                // Saved in ViewState because the submit postback reads it to choose between Create
                // and Amend.
                this.ViewState["Action"] = Action;
                switch (Action)
                {
                    case "Add":
                        // Add needs the add permission and mod the modify permission; any other
                        // Action passes without a check.
                        if (!PowerPass.isPass("013003002", PowerPanel.PowerType.ly))
                        {
                            bp = new BasePage();
                            bp.PageError("对不起，你没有添加问卷调查的权限！", "../index.aspx");
                        }
                        break;

                    case "mod":
                        if (!PowerPass.isPass("013003004", PowerPanel.PowerType.xg))
                        {
                            bp = new BasePage();
                            bp.PageError("对不起，你没有修改问卷调查的权限！", "../index.aspx");
                        }
                        break;
                    default:
                        break;
                }
            }

            // An ID on first load switches the form to edit mode and changes the title.
            if (!IsPostBack && Request.QueryString["ID"] != string.Empty && Request.QueryString["ID"] != null)
            {
                fillContent(Convert.ToInt32(Request.QueryString["ID"]));
                lbtilte.Text = "修改问卷";
            }
        }
        /// <summary>
        /// Loads the question by id and mirrors it into the controls; QuestionType 1 to 6 selects
        /// exactly one of the six radio buttons.
        /// </summary>
        protected void fillContent(int id)
        {
            PelneLor.BLL.QuestionList BLL = new PelneLor.BLL.QuestionList();
            PelneLor.Model.QuestionList model = BLL.GetId(id);
           
            tbContent.Text = model.QuestionContent;
            // An empty QuestionArea leaves the area text blank. Otherwise it must be numeric and
            // is shown as the matching Province_city text, while the raw id goes into the hidden
            // field for resubmission.
            tbAddress.Text = model.QuestionArea != string.Empty ? fillArea(Convert.ToInt32(model.QuestionArea)) : string.Empty;
            ClassID.Value = model.QuestionArea;

            rbPutout.SelectedValue = model.Necessarily.ToString();
            rbSingleText.Checked = model.QuestionType.ToString() == "1" ? true : false ;
            rbMunitText.Checked = model.QuestionType.ToString() == "2" ? true : false;
            rbSingleOption.Checked = model.QuestionType.ToString() == "3" ? true : false;
            rbMumintOption.Checked = model.QuestionType.ToString() == "4" ? true : false;
            rbSelect.Checked = model.QuestionType.ToString() == "5" ? true : false;
            rbPutoutOption.Checked = model.QuestionType.ToString() == "6" ? true : false;

            // Types 3, 4 and 5 carry options; the stored counts are dropped for display, so
            // "Red,3|Blue,0" becomes "Red|Blue".
            if (model.QuestionType.ToString() == "3" || model.QuestionType.ToString() == "4" || model.QuestionType.ToString() == "5")
            {
                PelneLor.BLL.QuestionList BLL1=new PelneLor.BLL.QuestionList();
                string str = BLL1.GetId(id).QuestionDiscription;
                string[] arrStr = str.Split('|');
                string string2 = "";
                for (int i = 0; i < arrStr.Length; i++)
                {
                    string arrStr2 =arrStr[i].Split(',')[0].ToString();
                    if (string2 == "")
                    {
                        string2 = arrStr2;
                    }
                    else
                    {
                        string2 += "|" + arrStr2;
                    }
                }
                tbOption.Text = string2;
            }
        }
        /// <summary>
        /// Returns the Province_city of the first Provinces row whose ID matches, or an empty
        /// string when none does.
        /// </summary>
        protected string fillArea(int id)
        {
            PelneLor.BLL.Provinces BLL = new PelneLor.BLL.Provinces();           
            List<PelneLor.Model.Provinces> list = BLL.GetListByColumn("ID", id);
            if (list.Count > 0)
            {
                return list[0].Province_city.ToString();
            }
            return string.Empty;
        }
        protected void submitButton_Click(object sender, EventArgs e)
        {
            PelneLor.BLL.QuestionList BLL = new PelneLor.BLL.QuestionList();
            PelneLor.Model.QuestionList model = new PelneLor.Model.QuestionList();
            // SurveyID must be in the query string; ToString on a missing value throws
            // NullReferenceException.
            model.QuestionID =Request.QueryString["SurveyID"].ToString() ;

            model.QuestionArea = ClassID.Value != string .Empty  ? ClassID.Value.ToString() : "";
            model.QuestionContent = tbContent.Text;
            string s = "0";
            // If several radio buttons were checked the last one in this order wins; none checked
            // gives type 0.
            if (rbSingleText.Checked) s = "1";
            if (rbMunitText.Checked) s = "2";
            if (rbSingleOption.Checked) s = "3";
            if (rbMumintOption.Checked) s = "4";
            if (rbSelect.Checked) s = "5";
            if (rbPutoutOption.Checked) s = "6";

            model.QuestionType = Convert.ToInt32(s);
            string Result = "0";
            // Types 3 to 5 rebuild the option list with each count reset to 0. Only the text
            // before any comma in each entry is kept, so "Red|Blue" becomes " Red,0| Blue,0".
            if (s == "3" || s == "4" || s == "5")
            {
                // With an empty option box QuestionDiscription is not assigned.
                if (tbOption.Text != string.Empty)
                {
                    string tbOptionNew = tbOption.Text.Trim();
                    string[] arrStr = tbOptionNew.Split('|');
                    string string2 = "";
                    for (int i = 0; i < arrStr.Length; i++)
                    {
                        string stationTypeID2 = " " + arrStr[i].Split(',')[0].ToString() + ",0";
                        if (string2 == "")
                        {
                            string2 = stationTypeID2;
                        }
                        else
                        {
                            string2 += "|" + stationTypeID2;
                        }
                    }
                    model.QuestionDiscription = string2;
                }
            }
            if (s == "6")
            {
                // Type 6 always gets the fixed two-option list with zero counts.
                model.QuestionDiscription = "是,0" + "|" + "否,0";
            }
            
            model.Necessarily = Convert.ToInt32(rbPutout.SelectedValue);
            // Both investigation dates are set to the current time on every save.
            model.InvestigateEndDate = DateTime.Now;
            model.InvestigateStateDate = DateTime.Now;
            model.Result = Result;
            
            BasePage b = new BasePage();
            if (this.ViewState["Action"].ToString() == "Add")
            {
                BLL.Create(model);
                b.PageRight("添加栏目成功!", "QuestionList.aspx?SurveyID=" + Request.QueryString["SurveyID"].ToString());
            }
            else
            {
                // Editing rechecks the modify permission on the postback before the model is
                // amended.
                if (!PowerPass.isPass("013003004", PowerPanel.PowerType.xg))
                {
                    b.PageError("对不起，你没有修改问卷调查的权限！", "../index.aspx");
                    return;
                }
                // The record to update is identified by the ID query value.
                model.ID = Convert.ToInt32(Request.QueryString["ID"]);
                BLL.Amend(model);
                b.PageRight("修改栏目成功!", "QuestionList.aspx?SurveyID=" + Request.QueryString["SurveyID"].ToString());
            }
        }
    }
}
