/*
 * Admin form for one health record: a title, content, a conclusion and a variable number of
 * question and answer pairs. With an HID in the query string, the first request loads that record
 * and hands its question and answer strings to the markup through QList and ALIst. Submitting
 * gathers the numbered form fields into two strings joined with <|>. It then amends the HID record
 * or creates a new one.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
namespace PelneLor.Web.Admin.Article.Health
{
    public class HealthOperation : System.Web.UI.Page
    {
        protected TextBox txtName;
        protected TextBox txtContent;
        protected TextBox txtNum;
        protected HiddenField HFQ;
        protected HiddenField HFA;
        protected TextBox txtConclusion;
        protected Button btnSubmit;
        PelneLor.BLL.PelneLor_Health B_Health = new PelneLor.BLL.PelneLor_Health();
        /// <summary>
        /// Protected so the page markup can read them. Items are separated by &lt;|&gt;, and both
        /// stay empty for a new record and on every postback.
        /// </summary>
        protected string QList = "";//存放问题
        protected string ALIst = "";//存放答案
       
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request.QueryString["HID"]))
                {
                    BindData();
                }
            }
        }
        /// <summary>
        /// 修改数据
        /// </summary>
        private void BindData()
        { 
            // int.Parse throws on a non-numeric HID. Only the first matching record is used, and
            // no match leaves the form empty.
            int HID=int.Parse(Request.QueryString["HID"]);
            List<PelneLor.Model.PelneLor_Health> B = B_Health.GetListByColumn("hid",HID);
            if (B.Count > 0)
            {
                txtName.Text = B[0].hTitle;
                txtContent.Text = B[0].hContent;
                txtConclusion.Text = B[0].hConclusion;
                QList = B[0].hQ;
                ALIst = B[0].hA;
            }
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            PelneLor.Model.PelneLor_Health Hmodel = new PelneLor.Model.PelneLor_Health();
            string Clist="";
            string Dlist = "";
            Clist += Request.Form["txtQ_1"];
            Get_QOrAValue(out Clist,out Dlist);
            Hmodel.hTitle = txtName.Text;
            Hmodel.hContent = txtContent.Text;
            Hmodel.hConclusion = txtConclusion.Text;
            Hmodel.hQ = Clist;
            Hmodel.hA = Dlist;
            Hmodel.AddTime = DateTime.Now;
            // HID decides between amending that id and creating a new record. AddTime is set to
            // the current time in both cases.
            if (!string.IsNullOrEmpty(Request.QueryString["HID"]))
            {
                Hmodel.hid = int.Parse(Request.QueryString["HID"]);
                B_Health.Amend(Hmodel);
            }
            else
            {
                B_Health.Create(Hmodel);
            }
        }

        /// <summary>
        /// 获得问题和答案的集合
        /// </summary>
        /// <param name="ValueQ">问题</param>
        /// <param name="ValueA">答案</param>
        private void Get_QOrAValue(out string ValueQ, out string ValueA)
        {
            // txtNum gives the number of pairs, read from fields txtQ_1 to txtQ_N and txtA_1 to
            // txtA_N. An empty or non-numeric count makes Convert.ToInt32 throw.
            int Num = Convert.ToInt32(txtNum.Text);
            ValueQ = ""; ValueA = "";
            for (int i = 1; i <= Num; i++)
            {
                // Every item is followed by <|>, and a missing field adds only the separator. This
                // keeps question and answer positions aligned.
                ValueQ += Request.Form["txtQ_" + i] + "<|>";
                try
                {
                    ValueA += Request.Form["txtA_" + i] + "<|>";
                }
                catch { }
            }
            // The trailing separator is cut from both strings. Example: Num 2 with answers a and b
            // turns "a<|>b<|>" into "a<|>b". With Num 0 both stay empty and this step is skipped.
            if (ValueQ.Length > 0)
            {
                ValueQ = ValueQ.Remove(ValueQ.LastIndexOf("<|>"));
                ValueA = ValueA.Remove(ValueA.LastIndexOf("<|>"));
            }
        }
    }
}
