/*
 * Manages the PelneLor_QueHuoShop table with direct ADO.NET calls. Every Page_Load reads the whole
 * table into a DataSet and binds the grid. It then acts on query parameters: isshen flips the
 * Qshop_isShenHe flag and delid deletes a row. Both actions redirect to the bare page URL, so the
 * list reloads without the action parameter. The markup calls Leixing and shehe to turn a category
 * ID into its name and the review flag into display text.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Common;
using PelneLor.DBUtility;
using PelneLor.BLL;
using PelneLor.Model;
using System.Data.SqlClient;

namespace PelneLor.Web.Admin.Product
{
    public class Pro_QueHuoMange : System.Web.UI.Page
    {
        protected GridView GridView1;
        PelneLor.BLL.PelneLor_QueHuoShop BLL = new PelneLor.BLL.PelneLor_QueHuoShop();
        protected void Page_Load(object sender, EventArgs e)
        {
            // The grid is bound before any update or delete, so the redirect that follows is what
            // shows the change.
            SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["SQLConnString"].ConnectionString);
            cn.Open();
            DataSet ds = new DataSet();
            SqlDataAdapter cq = new SqlDataAdapter("select * from PelneLor_QueHuoShop", cn);
            cq.Fill(ds, "PelneLor_QueHuoShop");
            GridView1.DataSource = ds.Tables["PelneLor_QueHuoShop"].DefaultView;
            GridView1.DataBind();
            cn.Close();
            cn.Dispose();
            // isshen carries the current flag value. "0" sets the flag to 1, and any other value
            // sets it to 0, so isshen=1 clears it.
            if (!string.IsNullOrEmpty(Request["isshen"]))
            {
                string strsql = "";
                if (Request["isshen"].ToString() == "0")
                {
                    // Convert.ToInt32 turns a missing Qshop_ID into 0 and throws FormatException
                    // on non-numeric text.
                    strsql = "update  PelneLor_QueHuoShop set Qshop_isShenHe=1 where Qshop_ID=" + Convert.ToInt32(Request["Qshop_ID"]);
                }
                else
                {
                    strsql = "update  PelneLor_QueHuoShop set Qshop_isShenHe=0 where Qshop_ID=" + Convert.ToInt32(Request["Qshop_ID"]);
                }
                SqlConnection cn1 = new SqlConnection(ConfigurationManager.ConnectionStrings["SQLConnString"].ConnectionString);
                cn1.Open();
                SqlCommand cmd = new SqlCommand(strsql, cn1);
                cmd.ExecuteNonQuery();
                cn1.Close();
                cn1.Dispose();
                // Response.Redirect ends the response, so the delid block below is not reached in
                // the same request.
                Response.Redirect("Pro_QueHuoMange.aspx");
            }
            if (!string.IsNullOrEmpty(Request["delid"]))
            {
                SqlConnection cn1 = new SqlConnection(ConfigurationManager.ConnectionStrings["SQLConnString"].ConnectionString);
                cn1.Open();
                 string strsql = "delete   from PelneLor_QueHuoShop where Qshop_ID=" + Convert.ToInt32(Request["delid"]);
                SqlCommand cmd = new SqlCommand(strsql, cn1);
                cmd.ExecuteNonQuery();
                cn1.Close();
                cn1.Dispose();
                Response.Redirect("Pro_QueHuoMange.aspx");
            }
        }
        public string Leixing(string type)
        {
            string categoryName = "";
            SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["SQLConnString"].ConnectionString);
            cn.Open();
            // The loop keeps the name from the last matching row. If the category ID has no row,
            // the result is an empty string.
            string sqlstr = "select * from PelneLor_ProCategories where ProC_ID=" + Convert.ToInt32(type);
            SqlCommand cmd = new SqlCommand(sqlstr, cn);
            SqlDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                categoryName = dr["ProC_Name"].ToString();
            }
            dr.Close();
            cn.Close();
            cn.Dispose();
            return categoryName.ToString();
        }
        public string shehe(string shehe1)
        {
            // "0" gives the unreviewed label. Any other value, including null, gives the reviewed
            // label wrapped in red font markup.
            if (shehe1 == "0")
            {
                return "未审核";
            }
            else
            {
                return "<font color=red>审核</font>";
            }
        }
        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Page_Load has already set a fresh DataSource on this postback, so the rebind pages
            // over newly read data.
            GridView1.PageIndex = e.NewPageIndex;
            GridView1.DataBind();
        }
    }
}
