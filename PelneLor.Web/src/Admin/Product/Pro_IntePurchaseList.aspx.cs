/*
 * Manages a paged GridView of Pro_intePurchase records. A form post with Option "del" and an ID
 * deletes one record and ends the response without page output. Other requests check view
 * permission and bind the grid on first load. Checked rows can be deleted in bulk. Public helpers
 * report the delete permission and a person count per product from PelneLor_IPReg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Shop.Web.UI;
using PelneLor.Model;
using PelneLor.BLL;
using PelneLor.Common;
using PowerTree;
using AjaxPro;
using System.Drawing;


namespace PelneLor.Web.Admin.Product
{
    public partial class Pro_IntePurchaseList : System.Web.UI.Page
    {
        public PageSet ps;
        PelneLor.BLL.Pro_intePurchase dataCA = new PelneLor.BLL.Pro_intePurchase();
        BasePage bp = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both Option and ID must be present and non-blank; an Option other than "del" still
            // ends with an empty response.
            if ((Request.Form["Option"] != null) && (!Request.Form["Option"].Trim().Equals("")) && (Request.Form["ID"] != null) && (!Request.Form["ID"].Trim().Equals("")))
            {
                string postType = Request.Form["Option"].Trim();
                switch (postType)
                {

                    case "del":
                        // Convert.ToInt32 throws on a non-numeric ID.
                        int cn = Convert.ToInt32(Request.Form["ID"].Trim());
                        GiftDel(cn);
                       break;
                }
                Response.End();
            }
            else
            {
                AjaxPro.Utility.RegisterTypeForAjax(typeof(PelneLor.Web.Admin.Product.Pro_IntePurchaseList));
                if (!PowerPass.isPass("002001000", PowerPanel.PowerType.ck))
                {
                    bp = new BasePage();
                    bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
                }
                if (!IsPostBack)
                {
                    this.grid();
                }
            }
        }
        private void grid()
        {
            // Picks the page as the gift list does: int.Parse on pageIndex, negatives become 0,
            // and a missing or empty Event resets to page 0.
            int pageId = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (pageId < 0)
            {
                pageId = 0;
            }
            if (Request["Event"] == null || Request["Event"] == "")
            {
                pageId = 0;
            }
            List<PelneLor.Model.Pro_intePurchase> list = dataCA.GetAll();

            dg1.DataSource = list;
            ps = new PageSet(list.Count, PageSet.PageSize, pageId);
            // Pulls an out-of-range page back to the last one; with PageCount 4 and a request for
            // page 9, pageId becomes 3.
            if (!(ps.PageCount > pageId + 1))
            {
                pageId = ps.PageCount - 1;
            }
            dg1.PageSize = PageSet.PageSize;
            dg1.PageIndex = pageId;
            if (list.Count < 1)
            {
                dg1.BackColor = Color.White;
            }
            dg1.DataBind();
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            CheckBox box;
            string id;
            int count = dg1.Rows.Count;
            try
            {
                for (int i = 0; i < count; i++)
                {
                    box = (CheckBox)dg1.Rows[i].FindControl("chkItem");
                    // Permission is checked per checked row, so without it the loop deletes
                    // nothing but the grid is still rebound.
                    if (box.Checked && PowerTree.PowerPass.isPass("002001003", PowerTree.PowerPanel.PowerType.sc))
                    {
                        // The record id comes from the grid's DataKeys at the same row index, not
                        // from a cell.
                        id = dg1.DataKeys[i].Value.ToString();
                        PelneLor.Model.Pro_intePurchase model = new PelneLor.Model.Pro_intePurchase();
                        model.Pur_ID = Convert.ToInt32(id);                        
                        dataCA.Delect(model);
                    }
                }
                this.grid();
            }
            catch (Exception ex)
            {
                Response.Write(ex.ToString());
                Response.End();
            }
        }
            
  
        /// <summary>
        /// Deletes one record when delete permission is granted and always answers with an empty
        /// body, which the post branch then ends.
        /// </summary>
        private void GiftDel(int id)
        {

            if (PowerTree.PowerPass.isPass("002001003", PowerTree.PowerPanel.PowerType.sc))
            {

                PelneLor.Model.Pro_intePurchase model = new PelneLor.Model.Pro_intePurchase();
                model.Pur_ID = id;
                dataCA.Delect(model);
            }
            Response.Write("");
        }
        
        /// <summary>
        /// Returns "t" or "f" for "del", and an empty string for anything else.
        /// </summary>
        public string GetPowerStr(string powertype)
        {
            string curentPower = "";
            switch (powertype)
            {
                case "del":
                    curentPower = PowerTree.PowerPass.isPass("002001003", PowerTree.PowerPanel.PowerType.sc) == true ? "t" : "f";
                    break;
            }
            return curentPower;
        }
        /// <summary>
        /// Delegates to PelneLor_IPReg.countPerson with the product id, building a new BLL object
        /// on each call.
        /// </summary>
        public string countPerson(int pro_ID)
        {
            PelneLor.BLL.PelneLor_IPReg yxipreg = new PelneLor.BLL.PelneLor_IPReg();           
            return yxipreg.countPerson(pro_ID);
        }
    }
}
