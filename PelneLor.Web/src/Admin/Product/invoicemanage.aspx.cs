/*
 * Runs the admin form for a single invoice type, which has a name and an optional tax rate. On
 * first load, a Pro_ID query value puts the page in edit mode: the modify permission is checked
 * and both boxes are filled from the stored record. Without Pro_ID, the create permission is
 * checked instead. On save, the same query value decides between Amend and Create. The tax rate is
 * stored with a trailing percent sign, which the load step strips off again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Shop.Web.UI;
using PelneLor.Common;
using AjaxPro;
using System.Collections.Generic;

namespace PelneLor.Web.Admin.Product
{
    public class InvoiceManage : System.Web.UI.Page
    {
        protected TextBox txtfpmc;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtsl;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected Button Button1;

        /// <summary>
        /// Shared helper for the error and success messages; each call takes a message and a target
        /// page.
        /// </summary>
        private BasePage bp = new BasePage();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request["Pro_ID"] != null)
                {
                    //修改已存在发票
                    if (PowerTree.PowerPass.isPass("001007004", PowerTree.PowerPanel.PowerType.modify) == false)
                    {
                        bp.PageError("对不起，你没有编辑发票的权限！", "../index.aspx");
                    }
                    PelneLor.BLL.InvoiceManage Inmanage = new PelneLor.BLL.InvoiceManage();
                    // Takes the first row that GetId returns for the id, so the id must match an
                    // existing record for list1[0] to exist.
                    List<PelneLor.Model.InvoiceManage> list1 = Inmanage.GetId(Convert.ToInt32(Request["Pro_ID"]));
                    txtfpmc.Text = list1[0].IM_Type;
                    if (list1[0].IM_Tax == null)
                    {
                        txtsl.Text = string.Empty;
                    }
                    else
                    {
                        // The stored tax keeps its percent sign: "13%" splits into "13" and "",
                        // and only the number goes back into the box.
                        string str1 = list1[0].IM_Tax;
                        string[] str2 = str1.Split('%');
                        txtsl.Text = str2[0].ToString();
                    }
                }
                else
                {
                    if (PowerTree.PowerPass.isPass("001007002", PowerTree.PowerPanel.PowerType.create) == false)
                    {
                        BasePage basepage = new BasePage();
                        basepage.PageError("对不起，你没有添加发票的权限！", "../index.aspx");
                    } 
                }
            }
        }
        //点保存按钮
        protected void Button1_Click(object sender, EventArgs e)
        {
            PelneLor.BLL.InvoiceManage BLLIn = new PelneLor.BLL.InvoiceManage();
            PelneLor.Model.InvoiceManage ModleIn = new PelneLor.Model.InvoiceManage();
            ModleIn.IM_Type = txtfpmc.Text.Trim();
            // An empty box stores an empty tax; otherwise "13" is saved as "13%", the shape
            // Page_Load splits apart again.
            if (txtsl.Text == string.Empty)
            {
                ModleIn.IM_Tax = "";
            }
            else
            {
                ModleIn.IM_Tax = txtsl.Text.Trim() + "%";
                
            }
            // The same query value that put Page_Load into edit mode now chooses update over
            // insert, and it also supplies the record id.
            if (Request["Pro_ID"] != null)
            {
                //修改操作
                ModleIn.IM_ID = Convert.ToInt32(Request["Pro_ID"]);
                if (BLLIn.Amend(ModleIn) > 0)
                    bp.PageRight("发票修改成功。", "InvoiceManagelist.aspx");
                HttpContext.Current.Request.UrlReferrer.ToString();
            }
            else
            {
                //添加操作
                if (BLLIn.Create(ModleIn) == 0)
                    bp.PageRight("发票添加成功。", "InvoiceManagelist.aspx");
            }
        }
}
}
