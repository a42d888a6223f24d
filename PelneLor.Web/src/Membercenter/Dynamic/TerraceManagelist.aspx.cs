/*
 * Shows the signed-in member's payment platform records, 20 per page, and handles posted delete
 * requests. Page_Load sends visitors without a MemberID session value to the login page. On a
 * first load it binds page 1. A post carrying Option and ID fields is handled as a command and
 * ends the response. Any other request wires the navigator so a page change rebinds that page.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.Common;
using PelneLor.BLL;
using AjaxPro;

namespace PelneLor.Web.Membercenter.Dynamic
{
    public class TerraceManagelist : System.Web.UI.Page
    {
        PelneLor.BLL.TerraceManage datat = new PelneLor.BLL.TerraceManage();
        public PageSet ps;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Repeater TerraceManage;
        protected PelneLor.Web.Admin.Control.PageNavigator PageNavigator1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["MemberID"] == null || string.IsNullOrEmpty(Session["MemberID"].ToString()))
            {
                Response.Redirect("../../login.aspx");
            }
            Utility.RegisterTypeForAjax(typeof(PelneLor.Web.Admin.PayTerrace.TerraceManagelist));

            if (!IsPostBack)
            {
                StartLoad(1);
            }
                // This branch runs on any request that has both fields, postback or not.
                if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
                {

                    string option = Request.Form["Option"].Trim();
                    if (option == "del")
                    {
                        string sid = Request.Form["ID"].Trim();
                        del(sid);
                    }
                    // Ends the response whatever the option, so the caller gets only the text that
                    // del wrote, or nothing.
                    Response.End();
                }
                else
                    PageNavigator1.OnPageChange += new PelneLor.Web.Admin.Control.PageChangeHandler(PageNavigator1_PageChange);
        }

        protected void PageNavigator1_PageChange(object sender, int PageIndex)
        {
            StartLoad(PageIndex);
        }

        protected void StartLoad(int PageIndex)
        {
            int Tot = -1, PCou = -1;
            // Only rows whose TM_PutoutID equals the session MemberID are listed. Tot and PCou
            // come back as the record and page counts for the navigator.
            List<PelneLor.Model.TerraceManage> lst = datat.GetListByColumn("TM_PutoutID", Session["MemberID"].ToString(), PageIndex, 20, out Tot, out PCou);
            PageNavigator1.PageCount = PCou;
            PageNavigator1.PageIndex = PageIndex;
            PageNavigator1.RecordCount = Tot;
            TerraceManage.DataSource = lst;
            TerraceManage.DataBind();
        }

        protected void DataList1_ItemCommand(object source, RepeaterCommandEventArgs e) { }

        /// <summary>
        /// Codes 1 to 3 have their own labels. Code 4 and any unknown code share one label.
        /// </summary>
        protected string Payment(int PaId)
        {
            string No = "";
            switch (PaId)
            {
                case 2: No = "支付宝"; break;
                case 1: No = "财付通"; break;
                case 3: No = "网银"; break;
                case 4: No = "线下付款"; break;
                default: No = "线下付款"; break;
            }
            return No.ToString();
        }

        private void del(string sid)
        {
            // Takes a comma-separated id list. Blank entries are skipped.
            string[] arrsid = sid.Split(','); int len = arrsid.Length;
            int flag = 0;
            for (int i = 0; i < arrsid.Length; i++)
            {
                if (!arrsid[i].Trim().Equals(""))
                {
                    try
                    {
                        // Ids owned by another member are passed over. An id that fails to convert
                        // or to load is dropped by the catch.
                        if (datat.GetId(Convert.ToInt32(arrsid[i])).TM_PutoutID.ToString() != Session["MemberID"].ToString())
                        {
                            continue;
                        }
                        datat.Delect(Convert.ToInt32(arrsid[i]));
                        flag++;
                    }
                    catch { continue; }
                }

            }
            // The count comes before the % so the caller can split it off. For example, "3,,5"
            // where only 3 is owned writes "1%…1…".
            Response.Write(flag + "%成功删除" + flag + "条支付！");
        }

        
        /// <summary>
        /// Returns the UserName of the first matching member row, or an empty string when no row
        /// matches.
        /// </summary>
        public string Putout(string id)
        {
            string useStr= "";
            PelneLor.BLL.MemberInfo bll = new PelneLor.BLL.MemberInfo();
            DataTable dt = bll.GetId(id);
            if (dt.Rows.Count > 0) {
                useStr = dt.Rows[0]["UserName"].ToString();    
            }

            return useStr;
        }
    }
}
