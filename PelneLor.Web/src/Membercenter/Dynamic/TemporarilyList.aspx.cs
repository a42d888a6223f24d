/*
 * Shows the session member's Temporarily records in GridView1 with paging, and offers DelItem as
 * an AjaxPro call that removes one record by user ID and product ID. Page_Load binds the grid on
 * first load, or whenever no Event value is sent. When there is no MemberID in the session,
 * nothing is bound.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.Common; 
using AjaxPro;
using System.Drawing;

namespace PelneLor.Web.Membercenter.Dynamic
{
    public class TemporarilyList : Page
    {
        BLL.Temporarily bll = new BLL.Temporarily();
        public PageSet ps;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.GridView GridView1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Utility.RegisterTypeForAjax(typeof(TemporarilyList));

            if (!IsPostBack || string.IsNullOrEmpty(Request["Event"]))
            {
                if (Session["MemberID"] != null)
                {
                    BindTemporarily(Convert.ToInt32(Session["MemberID"]));
                }
            }
        }
         
        private void BindTemporarily(int UserId)
        {
            int i = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (i < 0) { i = 0; }
            // The pageIndex value is honoured only when an Event value comes with it. Otherwise
            // the grid always starts at the first page.
            if (Request["Event"] == null || Request["Event"] == "") { i = 0; }

            List<PelneLor.Model.Temporarily> li = this.bll.GetList("UserID_tm", UserId);
             
            GridView1.DataSource = li;
            int Total = 0;
            if (li != null) Total = li.Count;
            ps = new PageSet(Total, PageSet.PageSize, i);
            // Clamps the index to the last page: with a PageCount of 3, an index of 5 becomes 2.
            if (!(ps.PageCount > i+1))
            {
                i = ps.PageCount - 1;
            }


            GridView1.PageSize = PageSet.PageSize;
            GridView1.PageIndex = i;
            // An empty grid gets a white background, and a filled grid gets the colored one.
            if (Total < 1)
            {
                GridView1.BackColor = Color.White;
            }
            else
            {
                GridView1.BackColor = Color.FromArgb(93, 143, 178);
            }
            GridView1.DataBind();

            
        }
 
        [AjaxMethod(HttpSessionStateRequirement.Read)]
        public int DelItem(int UserID, int ProID)
        {
            int result = 0;
            object sessionMember = HttpContext.Current.Session == null ? null : HttpContext.Current.Session["MemberID"];
            // Deletes only for the member in the session. A missing session, or a UserID that
            // differs from it, returns 0 without touching any data.
            if (sessionMember == null || Convert.ToInt32(sessionMember) != UserID)
            {
                return result;
            }
            PelneLor.Model.Temporarily model = new Model.Temporarily();
            model.UserID_tm = UserID;
            model.ProductID_tm = ProID;
 
            try
            { 
                // Any exception from Delete is swallowed, so the caller sees 0, just as it would
                // for a refused request.
                result = this.bll.Delete(model, false); 
            }
            catch
            { 
            } 
            return result;
        }
    }
}
