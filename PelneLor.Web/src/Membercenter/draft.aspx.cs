/*
 * Lists the signed-in member's Shortnews messages in a paged GridView and lets the member search,
 * hide or delete them. Every listing path fetches a list through the shared BLL object for the
 * session's MemberID, clamps the page number, sets the grid's page size, index and background
 * color, and then binds. The first load either takes search terms from the query string (tjj, htj,
 * lxtj) or shows the full list. The search button binds results in place or, when a type is
 * chosen, redirects with those terms to Mailbox.aspx. Checked rows are marked with NM_Appearance
 * 3, and single deletes come through an AjaxPro method.
 */
using System;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.TemplateAction;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PelneLor.Model;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Web;


namespace PelneLor.Web.Membercenter
{
    /// <summary>
    ///信箱列表
    /// </summary>
    public class draft : System.Web.UI.Page
    {
        /// <summary>
        /// Shared by the page handlers and the Ajax method for every Shortnews read and write.
        /// </summary>
        private PelneLor.BLL.Shortnews dataCA = new PelneLor.BLL.Shortnews();
        /// <summary>
        /// Rebuilt by each listing from the fetched row count and the page number; its PageCount
        /// bounds the grid page.
        /// </summary>
        public PelneLor.Common.PageSet ps;
        protected Label Labbq;
        protected GridView dg1;
        protected Button Button2;
        protected DropDownList DropDownList1;
        protected DropDownList DropDownList2;
        protected TextBox txttj;
        protected Button Button3;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, so client script can call GiftDel.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(draft));
            if (!IsPostBack)
            {
                // Binding happens only on first load; on postback the button handlers rebind. A
                // tjj parameter picks the filtered listing.
                if (Request["tjj"] != null)
                {
                    gridtj();
                }
                else
                {
                    grid();
                }
            }
        }
        private void gridtj()
        {
            // All three parameters are read with ToString, so a request carrying tjj but missing
            // lxtj or htj throws a NullReferenceException.
            string lx = Request["lxtj"].ToString();
            string str = Request["tjj"].ToString();
            string ht = Request["htj"].ToString();
            // int.Parse throws on a non-numeric pageIndex.
            int V_Page = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (V_Page < 0)
            {
                V_Page = 0;
            }
            // Without a non-empty Event parameter the page resets to the first, so pageIndex only
            // counts when Event is also sent.
            if ((Request["Event"] == null) || (Request["Event"] == ""))
            {
                V_Page = 0;
            }


            int x = Convert.ToInt32(Session["MemberID"]);
            // htj "0" searches with GetAlltj and any other value with GetAlllr; both take the
            // member ID and the search text.
            if (ht == "0")
            {
                List<PelneLor.Model.Shortnews> lst = dataCA.GetAlltj(0, x, str);
                dg1.DataSource = lst;


                ps = new PageSet(lst.Count, PageSet.PageSize, V_Page);
                // Clamps to the last page: with 3 pages, a request for page 5 gives 3 > 6 false
                // and V_Page becomes 2, while page 1 gives 3 > 2 true and stays 1.
                if (!(ps.PageCount > V_Page + 1))
                {
                    V_Page = ps.PageCount - 1;
                }
                dg1.PageSize = PageSet.PageSize;
                dg1.PageIndex = V_Page;
                // An empty list gets a white background; any rows get the colored one.
                if (lst.Count < 1)
                {
                    dg1.BackColor = Color.White;
                }
                else
                {
                    dg1.BackColor = Color.FromArgb(93, 143, 178);
                }

                // Binding comes after PageSize and PageIndex are set, so the chosen page is used.
                dg1.DataBind();
            }
            else
            {
                List<PelneLor.Model.Shortnews> lst = dataCA.GetAlllr(0, x, str);
                dg1.DataSource = lst;

                ps = new PageSet(lst.Count, PageSet.PageSize, V_Page);
                if (!(ps.PageCount > V_Page + 1))
                {
                    V_Page = ps.PageCount - 1;
                }
                dg1.PageSize = PageSet.PageSize;
                dg1.PageIndex = V_Page;
                if (lst.Count < 1)
                {
                    dg1.BackColor = Color.White;
                }
                else
                {
                    dg1.BackColor = Color.FromArgb(93, 143, 178);
                }

                dg1.DataBind();
            }

        }
        private  void grid()
        {
            // Same page-number rules as gridtj: a non-numeric value throws, and a negative value
            // or a missing Event gives page 0.
            int V_Page = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (V_Page < 0)
            {
                V_Page = 0;
            }
            if ((Request["Event"] == null) || (Request["Event"] == ""))
            {
                V_Page = 0;
            }

            int x = Convert.ToInt32(Session["MemberID"]);
            // Unfiltered list for the member; the same leading 0 argument is passed in every list
            // call here.
            List<PelneLor.Model.Shortnews> lst = dataCA.GetAll(0, x);
            dg1.DataSource = lst;

            ps = new PageSet(lst.Count, PageSet.PageSize, V_Page);
            if (!(ps.PageCount > V_Page + 1))
            {
                V_Page = ps.PageCount - 1;
            }
            dg1.PageSize = PageSet.PageSize;
            dg1.PageIndex = V_Page;
            if (lst.Count < 1)
            {
                dg1.BackColor = Color.White;
            }
            else
            {
                dg1.BackColor = Color.FromArgb(93, 143, 178);
            }

            dg1.DataBind();
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            CheckBox chkDel;
            string del;
            // Only rows on the current grid page are checked; DataKeys[i] holds the key of the row
            // with the same index.
            int count = dg1.Rows.Count;
            try
            {

                for (int i = 0; i < count; i++)
                {
                    chkDel = (CheckBox)dg1.Rows[i].FindControl("chkItem");
                    if (chkDel.Checked)
                    {
                        del = dg1.DataKeys[i].Value.ToString();
                        PelneLor.Model.Shortnews modelCA = new PelneLor.Model.Shortnews();
                        modelCA.NM_ID = Convert.ToInt32(del);
                        // Sets appearance 3 and saves it with Amenddel; the record is not passed
                        // to Delect.
                        modelCA.NM_Appearance = 3;
                        dataCA.Amenddel(modelCA);
                    }
                }
                // Rebinds the unfiltered list after all updates, so an active search is not kept.
                grid();
            }
            catch (Exception ex)
            {
                // Any failure writes the full exception text to the response and ends it.
                Response.Write(ex.ToString());
                Response.End();
            }

        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string GiftDel(int id)
        {
            //消息删除 
            if (!dataCA.GetAll(0, Convert.ToInt32(HttpContext.Current.Session["MemberID"])).Exists(m => m.NM_ID == id)) return string.Empty;
            // Reached only when id is in the session member's unfiltered list; either way the
            // method returns an empty string, so the caller cannot tell a delete from a refusal.
            PelneLor.Model.Shortnews modelCA = new PelneLor.Model.Shortnews();
            modelCA.NM_ID = id;
            dataCA.Delect(modelCA);
            return string.Empty;
        }

        /// <summary>
        /// 条件查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button3_Click(object sender, EventArgs e)
        {
            // The type value goes through Convert.ToInt32 below, so it must be numeric.
            String ss=DropDownList1.SelectedValue.ToString();
            string ht = DropDownList2.SelectedValue.ToString();
            string str = txttj.Text.Trim();
            int V_Page = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (V_Page < 0)
            {
                V_Page = 0;
            }
            if ((Request["Event"] == null) || (Request["Event"] == ""))
            {
                V_Page = 0;
            }
            int x = Convert.ToInt32(Session["MemberID"]);
            if (ht == "0")
            {
                int lx = Convert.ToInt32(ss);
                if (lx != 0)
                {
                    // A chosen type moves the search to Mailbox.aspx with the text URL-encoded;
                    // Response.Redirect ends this response.
                    Response.Redirect("Mailbox.aspx?tjj="+HttpUtility.UrlEncode(str)+"&htj=0&lxtj="+lx);
                }
                else
                {
                    // Type 0 binds the search results on this page, using the same paging and
                    // color steps as gridtj.
                    List<PelneLor.Model.Shortnews> lst = dataCA.GetAlltj(0, x, str);
                    dg1.DataSource = lst;

                    ps = new PageSet(lst.Count, PageSet.PageSize, V_Page);
                    if (!(ps.PageCount > V_Page + 1))
                    {
                        V_Page = ps.PageCount - 1;
                    }
                    dg1.PageSize = PageSet.PageSize;
                    dg1.PageIndex = V_Page;
                    if (lst.Count < 1)
                    {
                        dg1.BackColor = Color.White;
                    }
                    else
                    {
                        dg1.BackColor = Color.FromArgb(93, 143, 178);
                    }

                    dg1.DataBind();
                }
            }
            else
            {
                int lx = Convert.ToInt32(ss);
                if (lx != 0)
                {
                    Response.Redirect("Mailbox.aspx?tjj=" + HttpUtility.UrlEncode(str) + "&htj=1&lxtj=" + lx);
                }
                else
                {
                    // Any htj other than "0" searches with GetAlllr.
                    List<PelneLor.Model.Shortnews> lst = dataCA.GetAlllr(0, x, str);
                    dg1.DataSource = lst;

                    ps = new PageSet(lst.Count, PageSet.PageSize, V_Page);
                    if (!(ps.PageCount > V_Page + 1))
                    {
                        V_Page = ps.PageCount - 1;
                    }
                    dg1.PageSize = PageSet.PageSize;
                    dg1.PageIndex = V_Page;
                    if (lst.Count < 1)
                    {
                        dg1.BackColor = Color.White;
                    }
                    else
                    {
                        dg1.BackColor = Color.FromArgb(93, 143, 178);
                    }

                    dg1.DataBind();
                }
            }  
        }
    }
}
