/*
 * Admin page that creates or edits a questionnaire and manages its two lists of IP ranges, one for
 * range type "0" and one for type "1". The questionnaire id lives in ViewState "strid". On first
 * load it is generated, or in edit mode it is taken from the Pro_ID query value. Every later save,
 * IP insert and grid rebind reads it from there. Selecting a row in either grid stores that row's
 * key in its own ViewState slot ("strxg1" for dg1, "strxg" for dg2), so the next press of the
 * matching add button updates that row instead of inserting one, then clears the slot.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using PelneLor.Model;
using Shop.Web.UI;
using PowerTree;

namespace PelneLor.Web.Admin.Questionnaire
{
    public class Questionnaire : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox txtmc;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox txtms;
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected System.Web.UI.WebControls.RadioButtonList tp;
        protected System.Web.UI.WebControls.TextBox txtqpj;
        protected System.Web.UI.WebControls.RadioButtonList xzfs;
        protected System.Web.UI.WebControls.GridView dg1;
        protected System.Web.UI.WebControls.TextBox txtbzj;
        protected System.Web.UI.WebControls.TextBox TextBox2;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.GridView dg2;
        protected System.Web.UI.WebControls.TextBox TextBox3;
        protected System.Web.UI.WebControls.TextBox TextBox4;
        protected System.Web.UI.WebControls.Button Button3;
        protected CustomControls.DatePicker dpEnd;
        protected System.Web.UI.WebControls.TextBox txtpmms;
        protected System.Web.UI.WebControls.RadioButtonList wjzt;
        protected System.Web.UI.WebControls.Button Button1;

        /// <summary>
        /// Created with the page, so every PageError and PageRight call in this class goes through
        /// this one instance.
        /// </summary>
        BasePage bp = new BasePage();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // These onclick attributes run client-side checks first; when a check returns
                // false the postback is stopped, so Button2_Click and Button3_Click run only when
                // the scripts allow it.
                Button2.Attributes["onclick"] = "return ipyz()";
                Button3.Attributes["onclick"] = "return ipyz1()";
                // The new id is "QU" followed by the unpadded year, month, day and second. For
                // month 12, day 1 and second 30, the part after the year is "12130", so the id
                // length varies. The id is kept only when no Pro_ID is given.
                this.ViewState["strid"] = "QU" + System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString() + System.DateTime.Now.Day.ToString() + System.DateTime.Now.Second.ToString();
                if (Request["Pro_ID"] != null)
                {
                    // Edit mode needs the modify right for this permission code; without it an
                    // error page is shown that leads back to ../index.aspx.
                    if (!PowerTree.PowerPass.isPass("013002004", PowerTree.PowerPanel.PowerType.修改))
                    {
                        bp.PageError("对不起，你没有修改调查问卷的权限！", "../index.aspx");
                    }
                    PelneLor.BLL.Questionnaire it = new PelneLor.BLL.Questionnaire();
                    // Only the first item of the returned list is read, so a stored record is
                    // expected for this id.
                    List<PelneLor.Model.Questionnaire> ij = it.GetId(Request["Pro_ID"].ToString());//取得一条问卷数据
                    txtmc.Text = ij[0].QA_Name;
                    txtms.Text = ij[0].QA_Describe;
                    TextBox1.Text = ij[0].QA_IPHand.ToString();
                    tp.SelectedValue = ij[0].QA_Vote.ToString();
                    txtqpj.Text = ij[0].QA_Pwd;
                    xzfs.SelectedValue = ij[0].QA_Way.ToString();
                    dpEnd.Date=Convert.ToDateTime(ij[0].QA_Endtime);
                    txtpmms.Text = ij[0].QA_Rowform;
                    wjzt.SelectedValue = ij[0].QA_Appearance.ToString();//问题状态
                    //第二步绑定                    
                    PelneLor.BLL.QuestionnaireIp itp = new PelneLor.BLL.QuestionnaireIp();

                    // The generated id is replaced by the requested one, so Button1_Click amends
                    // this record and IP rows are saved under it.
                    this.ViewState["strid"] = Request.QueryString["Pro_ID"];
                    // Type "0" rows fill dg1 and type "1" rows fill dg2; grid and grid1 keep the
                    // same split.
                    dg1.DataSource = itp.GetIdg(Request["Pro_ID"].ToString(), "0");
                    dg1.DataBind();
                    dg2.DataSource = itp.GetIdg(Request["Pro_ID"].ToString(), "1");
                    dg2.DataBind();
                }
                else
                {
                    // Add mode checks the add right for a different permission code instead.
                    if (!PowerTree.PowerPass.isPass("013002002", PowerTree.PowerPanel.PowerType.增加))
                    {
                        bp = new BasePage();
                        bp.PageError("对不起，你没有添加问卷调查的权限！", "../index.aspx");
                    }
                }


            }
        }


        #region  第一步添加修改

        protected void Button1_Click(object sender, EventArgs e)
        {
            PelneLor.BLL.Questionnaire ui = new PelneLor.BLL.Questionnaire();
            PelneLor.Model.Questionnaire ubn = new PelneLor.Model.Questionnaire();
            ubn.QA_Name = txtmc.Text.Trim();
            ubn.QA_Describe = txtms.Text.Trim();
            ubn.QA_IPHand = Convert.ToInt32(TextBox1.Text);
            ubn.QA_Vote = Convert.ToInt32(tp.SelectedValue);
            ubn.QA_Pwd = txtqpj.Text.Trim();
            ubn.QA_Way = Convert.ToInt32(xzfs.SelectedValue);
            // Formatting the picked date as a long date string and parsing it back keeps only the
            // day, so the stored end time is midnight of that date.
            ubn.QA_Endtime = Convert.ToDateTime(dpEnd.Date.ToLongDateString());
            ubn.QA_Rowform = txtpmms.Text.Trim();
            ubn.QA_Appearance = Convert.ToInt32(wjzt.SelectedValue);//问题状态
            // In add mode this is the id generated on first load, the same one Button2_Click and
            // Button3_Click attach IP rows to, so ranges entered before saving belong to the new
            // questionnaire.
            ubn.QA_ID = this.ViewState["strid"].ToString();
            // Whether to edit or add is decided from the query string alone; Amend identifies the
            // record by the QA_ID set just above.
            if (Request.QueryString["Pro_ID"] != null)//修改问卷
            {
                ui.Amend(ubn);
                bp.PageRight("调查问卷修改成功!", "Questionnairelist.aspx");
            }
            else//添加问卷
            {
                ui.Create(ubn);
                // The success message also carries a link back to this page for adding another
                // questionnaire.
                bp.PageRight("调查问卷添加成功!<li><a href='Questionnaire.aspx'>继续添加</a></li>", "Questionnairelist.aspx");
            }

        }

        #endregion 第一步添加

        #region 第二步绑定
        //绑定没有ip
        private void grid()
        {
            // Rebinds dg1 with type "0" rows. In edit mode Pro_ID and the stored id hold the same
            // value; in add mode only the stored id exists.
            PelneLor.BLL.QuestionnaireIp itp = new PelneLor.BLL.QuestionnaireIp();
            if (Request["Pro_ID"] != null)
            {
                dg1.DataSource = itp.GetIdg(Request["Pro_ID"].ToString(), "0");
            }
            else
            {
                dg1.DataSource = itp.GetIdg(this.ViewState["strid"].ToString(), "0");
            }

            dg1.DataBind();
        }
        //绑定ip
        private void grid1()
        {
            // Same as grid, but for dg2 and type "1" rows.
            PelneLor.BLL.QuestionnaireIp itp = new PelneLor.BLL.QuestionnaireIp();
            if (Request["Pro_ID"] != null)
            {
                dg2.DataSource = itp.GetIdg(Request["Pro_ID"].ToString(), "1");
            }
            else
            {
                dg2.DataSource = itp.GetIdg(this.ViewState["strid"].ToString(), "1");
            }

            dg2.DataBind();
        }
        #endregion

        #region 第二步无ip
        protected void Button2_Click(object sender, EventArgs e)
        {
            PelneLor.BLL.QuestionnaireIp itpi = new PelneLor.BLL.QuestionnaireIp();
            PelneLor.Model.QuestionnaireIp itp = new PelneLor.Model.QuestionnaireIp();
            itp.QAIP_IPStart = txtbzj.Text.Trim();
            itp.QAIP_IEnd = TextBox2.Text.Trim();
            // The stored id is set first and replaced by Pro_ID when editing; in edit mode both
            // give the same id.
            itp.QA_ID = this.ViewState["strid"].ToString();
            // Type "0" marks the rows that dg1 shows.
            itp.QAIP_lx = "0";
            if (Request["Pro_ID"] != null)
            {
                itp.QA_ID = Request["Pro_ID"].ToString();
            }
            // A value here means a dg1 row was selected, so that row is amended. Clearing the slot
            // afterwards makes the next press insert again.
            if (this.ViewState["strxg1"] != null)
            {
                itp.QAIP_ID = Convert.ToInt32(this.ViewState["strxg1"].ToString());
                itpi.Amend(itp);
                this.ViewState["strxg1"] = null;
            }
            else
            {
                itpi.Create(itp);
            }
            // The inputs are emptied and dg1 is rebound so the change shows at once.
            txtbzj.Text = string.Empty; TextBox2.Text = string.Empty;
            grid();
        }
        #endregion

        #region 第二步有IP
        protected void Button3_Click(object sender, EventArgs e)
        {
            PelneLor.BLL.QuestionnaireIp itpi = new PelneLor.BLL.QuestionnaireIp();
            PelneLor.Model.QuestionnaireIp itp = new PelneLor.Model.QuestionnaireIp();
            itp.QA_ID = this.ViewState["strid"].ToString();
            itp.QAIP_IPStart = TextBox3.Text.Trim();
            itp.QAIP_IEnd = TextBox4.Text.Trim();
            // Type "1" marks the rows that dg2 shows.
            itp.QAIP_lx = "1";
            if (Request["Pro_ID"] != null)
            {
                itp.QA_ID = Request["Pro_ID"].ToString();
            }
            // Set by dg2_SelectedIndexChanged and kept apart from "strxg1", so an edit pending in
            // one grid does not change what the other button saves.
            if (this.ViewState["strxg"] != null)
            {
                itp.QAIP_ID = Convert.ToInt32(this.ViewState["strxg"].ToString());
                itpi.Amend(itp);
                this.ViewState["strxg"] = null;
            }
            else
            {
                itpi.Create(itp);
            }
            TextBox3.Text = string.Empty; TextBox4.Text = string.Empty;
            grid1();

        }
        #endregion


        #region 第二步无ip操作
        protected void dg1_RowDeleted(object sender, GridViewDeletedEventArgs e)
        {

        }

        protected void dg1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected index picks the row's first data key, the IP row id, which
            // Button2_Click later uses to amend it.
            int a = System.Convert.ToInt32(dg1.SelectedIndex.ToString());
            this.ViewState["strxg1"] = dg1.DataKeys[a].Values[0].ToString();
            // The first two cells are copied into the dg1 inputs as start and end, so they can be
            // edited and saved with Button2.
            txtbzj.Text = dg1.SelectedRow.Cells[0].Text.ToString();
            TextBox2.Text = dg1.SelectedRow.Cells[1].Text.ToString();
        }

        protected void dg1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            PelneLor.BLL.QuestionnaireIp abn = new PelneLor.BLL.QuestionnaireIp();
            PelneLor.Model.QuestionnaireIp ji = new PelneLor.Model.QuestionnaireIp();
            // The row id comes from the first data key of the row being deleted; after Delect, dg1
            // is rebound from the data layer.
            ji.QAIP_ID = Convert.ToInt32(dg1.DataKeys[e.RowIndex].Values[0].ToString());
            abn.Delect(ji);
            grid();
        }
        #endregion


        #region 第二步有ip操作

        protected void dg2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Works like dg1_SelectedIndexChanged: the id goes to "strxg" and the two cells go to
            // TextBox3 and TextBox4 for Button3.
            int x = System.Convert.ToInt32(dg2.SelectedIndex.ToString());
            string id = dg2.DataKeys[x].Values[0].ToString();
            this.ViewState["strxg"] = id;
            TextBox3.Text = dg2.SelectedRow.Cells[0].Text.ToString();
            TextBox4.Text = dg2.SelectedRow.Cells[1].Text.ToString();
        }

        protected void dg2_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            PelneLor.BLL.QuestionnaireIp abn = new PelneLor.BLL.QuestionnaireIp();
            PelneLor.Model.QuestionnaireIp ji = new PelneLor.Model.QuestionnaireIp();
            // Uses the same delete path as dg1, then rebinds dg2 through grid1.
            ji.QAIP_ID = Convert.ToInt32(dg2.DataKeys[e.RowIndex].Values[0].ToString());
            abn.Delect(ji);
            grid1();
        }

        #endregion

    }
}
