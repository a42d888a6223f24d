/*
 * Admin page that creates or edits a group-purchase entry for a product. The Pro_ID query value
 * chooses the mode. When it is present, the first load fills the form from the stored record and
 * registers a startup script that calls StrAdd1, and Button1 then amends that record. When it is
 * absent, Button1 creates a new record. Both the load and the click check a permission code for
 * that mode before doing anything else. Ladder quantities and prices are saved as comma-separated
 * strings: the first tier comes from txtsl and txtjg, and the other tiers come from posted form
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PelneLor.BLL;
using PelneLor.Model;
using AjaxPro;
using PowerTree;
using Shop.Web.UI;
using System.Data;

namespace PelneLor.Web.Admin.Product
{
    public partial class Pro_IntePurchaseAdd : System.Web.UI.Page
    {
        /// <summary>
        /// Reads the record by ID on the first edit-mode load, and on save either amends it or
        /// creates a new one.
        /// </summary>
        PelneLor.BLL.Pro_intePurchase dataCA = new PelneLor.BLL.Pro_intePurchase();
        BasePage bp = new BasePage();
        /// <summary>
        /// Raw comma-separated ladder price string of the record being edited; assigned only on the
        /// first edit-mode load and null on every other request.
        /// </summary>
        public string strqq;
        public string strmm;
        /// <summary>
        /// Number of ladder tiers in the stored count string, so "10,50,100" gives 3; zero unless
        /// the first edit-mode load set it.
        /// </summary>
        public int strid;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Registration runs on every request, postbacks included, so the AjaxPro client proxy
            // script is always emitted.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Pro_IntePurchaseAdd));//打回传调ajax方法
            // add2 runs on the client before the postback, and returning false from it cancels the
            // submit.
            Button1.Attributes["onclick"] = "return add2()";
            if (!IsPostBack)
            {
                SelectProduct1.DsType = "3";
                if (Request["Pro_ID"] != null)
                {
                    if (!PowerPass.isPass("002001004", PowerPanel.PowerType.修改))
                    {
                        bp.PageError("对不起，你没有修改团购项的权限！", "../index.aspx");
                    }

                    // Walks fixed child indexes of the control tree, so the master and page markup
                    // must keep that nesting or this line throws.
                    string strAdd = this.Page.Controls[0].Controls[3].Controls[3].ClientID;
                    // Despite its key name, this query value is the purchase entry's ID, which is
                    // also written to Pur_ID on save. A non-numeric value throws here, and an ID
                    // with no match leaves the list empty so dt[0] throws.
                    List<PelneLor.Model.Pro_intePurchase> dt = dataCA.GetId(Convert.ToInt32(Request["Pro_ID"]));
                    // Convert.ToInt32 rounds the decimal deposit to the nearest whole number with
                    // ties to even, so 12.5 shows as 12 and 13.5 as 14.
                    txtbzj.Text = Convert.ToInt32(dt[0].Pur_Deposit).ToString();
                    txtxgsl.Text = dt[0].Pur_Count.ToString();
                    txtzsjf.Text = Convert.ToInt32(dt[0].Pur_LargessIntegral).ToString();
                    txthdms.Text = dt[0].Pur_ActDescription;
                    dpStart.Date = Convert.ToDateTime(dt[0].Pur_ActStartTime.ToString());
                    dpEnd.Date = Convert.ToDateTime(dt[0].Pur_ActEndTime.ToString());
                    SelectProduct1.PName = dt[0].Pur_ProName;
                    SelectProduct1.PID = dt[0].Pro_ID;
                    this.ViewState["pm"] = dt[0].Pro_ID.ToString();
                    
                    strmm = dt[0].Pur_ladderCount;
                    strqq = dt[0].Pur_ladderPrice;

                    // Only the first tier goes into the text boxes. For counts "10,50" and prices
                    // "9,8", txtsl shows 10, txtjg shows 9 and strid is 2; the other tiers stay
                    // only in strmm and strqq.
                    string Cou = dt[0].Pur_ladderCount;
                    string[] ssl = Cou.Split(',');
                    strid = ssl.Length;
                    txtsl.Text = ssl[0].ToString();

                    string Cou3 = dt[0].Pur_ladderPrice;
                    string[] ssl2 = Cou3.Split(',');
                    txtjg.Text = ssl2[0].ToString();
                    // A startup script runs after the form has rendered, so StrAdd1 sees the
                    // controls already filled with the loaded values.
                    string strInner = "<script language='javascript'>StrAdd1();</script>";
                    if (!IsClientScriptBlockRegistered("buttonclick"))
                    {
                        RegisterStartupScript("buttonclick", strInner);
                    }
                }
                else
                {
                    // In add mode, the add permission is checked on the first load only.
                    if (!PowerPass.isPass("002001002", PowerPanel.PowerType.新增))
                    {
                        bp.PageError("对不起，你没有添加团购项的权限！", "../index.aspx");
                    }
                }
            }
        }

        /// <summary>
        /// Postbacks skip the first-load branch of Page_Load, so the permission for the current
        /// mode is checked again here; on failure the error page is shown and saving stops.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (Request["Pro_ID"] != null)
            {
                if (!PowerPass.isPass("002001004", PowerPanel.PowerType.修改))
                {
                    bp.PageError("对不起，你没有修改团购项的权限！", "../index.aspx");
                    return;
                }
            }
            else if (!PowerPass.isPass("002001002", PowerPanel.PowerType.新增))
            {
                bp.PageError("对不起，你没有添加团购项的权限！", "../index.aspx");
                return;
            }
            // int.Parse throws on empty or non-numeric text. The deposit, limit and integral boxes
            // are all parsed before the code that defaults empty boxes to "0", so that code only
            // ever sees text that has already parsed.
            if (int.Parse(txtbzj.Text.Trim()) < 0)
            {
                Label4.Text = "保证金不能为负数！";
                return;
            }
            else
            {
                Label4.Text = "";
            }

            if (SelectProduct1.PName == "")
            {
                Label2.Text = " * 商品名称必选！";
                return;
            }


            // The end must be strictly later than the start, so equal times are rejected as well.
            if (Convert.ToDateTime(dpEnd.Date.ToString()) <= Convert.ToDateTime(dpStart.Date.ToString()))
            {
                Label3.Text = "活动开始时间只能在结束时间之前！！";
                return;
            }
            else
            {
                Label3.Text = "";
            }
            if (int.Parse(txtxgsl.Text.Trim()) < 1)
            {
                Label5.Text = "限购数量不能少于1！";
                return;
            }
            else
            {
                Label5.Text = "";
            }
            if (int.Parse(txtzsjf.Text.Trim()) < 0)
            {
                Label6.Text = "赠送的积分不能为负数！";
                return;
            }
            else
            {
                Label6.Text = "";
            }

            PelneLor.Model.Pro_intePurchase thisClass = new PelneLor.Model.Pro_intePurchase();
            // Placeholder value that is overwritten with the selected product's ID before saving.
            thisClass.Pro_ID = 1;
            
            // Conut is a posted field holding the tier count. If it is absent it converts to 0,
            // which takes the multi-tier branch, where the loop never runs and both ladder strings
            // stay empty.
            int X = Convert.ToInt32(Request.Params["Conut"]);
            string strUnBreached = "";
            string strUnBreached2 = "";
            if (X == 1)
            {
                strUnBreached = txtsl.Text.Trim();
                strUnBreached2 = txtjg.Text.Trim();
            }
            else
            {
                // Every pass builds the same pair of strings: the first box value, a comma, then
                // the posted txtwsl or txtwjg value. Same-named fields arrive comma-joined, so
                // txtsl 10 with txtwsl values 50 and 100 gives "10,50,100".
                for (int i = 0; i < Convert.ToInt32(Request.Params["Conut"]); i++)
                {
                    strUnBreached = txtsl.Text.Trim() + "," + Request.Params["txtwsl"].ToString();
                    strUnBreached2 = txtjg.Text.Trim() + "," + Request.Params["txtwjg"].ToString();

                    // Rejects the save only when both the first quantity and the first price are
                    // negative.
                    if (int.Parse(txtsl.Text.Trim()) < 0 && int.Parse(txtjg.Text.Trim()) < 0)
                    {
                        Label1.Text = "数量不能少于1，价格不能为负数！！";
                        return;
                    }
                }
            }
            thisClass.Pur_ActStartTime = Convert.ToDateTime(dpStart.Date.ToString());
            thisClass.Pur_ActEndTime = Convert.ToDateTime(dpEnd.Date.ToString());
            thisClass.Pur_ladderCount = strUnBreached;
            thisClass.Pur_ladderPrice = strUnBreached2;
            thisClass.Pur_ActDescription = txthdms.Text;
            if (txtbzj.Text == string.Empty)
            {
                txtbzj.Text = "0";
            }
            if (txtzsjf.Text == string.Empty)
            {
                txtzsjf.Text = "0";
            }
            if (txtxgsl.Text == string.Empty)
            {
                txtxgsl.Text = "0";
            }
            // Deposit and integral are stored as decimals and the purchase limit as an int.
            thisClass.Pur_Deposit = Convert.ToDecimal(txtbzj.Text.ToString());
            thisClass.Pur_Count = Convert.ToInt32(txtxgsl.Text.ToString());
            thisClass.Pur_LargessIntegral = Convert.ToDecimal(txtzsjf.Text.ToString());
            thisClass.Pro_ID = Convert.ToInt32(SelectProduct1.PID.ToString());

            // In edit mode, Amend is called with Pur_ID taken from the query; a result above zero
            // shows the success page, otherwise the method just returns.
            if (Request["Pro_ID"] != null)
            {
                thisClass.Pur_ID = Convert.ToInt32(Request["Pro_ID"]);
                Response.Write(Request["Pro_ID"].ToString());
                if (dataCA.Amend(thisClass) > 0)
                {
                    bp.PageRight("团购商品修改成功.", "Pro_IntePurchaseList.aspx");
                }
                return;
            }
            else if (dataCA.Create(thisClass) == 0)
            {
                bp.PageRight("团购商品添加成功.<li><a href='Pro_IntePurchaseAdd.aspx'>继续添加团购商品</a></li>", "Pro_IntePurchaseList.aspx");
            }

        }
        #region 创建TABLE表头
        /// <summary>
        /// 创建TABLE表头
        /// </summary>
        public void CreateCartTable()
        {
            // Builds an empty CartTable with string columns sl, jg and sj, then stores the
            // DataTable itself rather than the DataSet in session under myCartTable, replacing any
            // earlier entry.
            DataSet ds = new DataSet();
            DataTable table = new DataTable("CartTable");
            ds.Tables.Add(table);
            DataColumn column = new DataColumn("sl", Type.GetType("System.String"));
            ds.Tables["CartTable"].Columns.Add(column);
            column = new DataColumn("jg", Type.GetType("System.String"));
            ds.Tables["CartTable"].Columns.Add(column);
            column = new DataColumn("sj", Type.GetType("System.String"));
            ds.Tables["CartTable"].Columns.Add(column);
            Session["myCartTable"] = table;
        }
        #endregion
    }
}
