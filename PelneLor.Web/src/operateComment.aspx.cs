/*
 * Answers a comment action request with "1" when operateComment returns 1 and with "0" otherwise.
 * act and cmt_ID come from the query string; a missing cmt_ID converts to 0, and non-numeric text
 * throws FormatException.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.BLL;
using PelneLor.Model;

namespace PelneLor.Web
{
    public class operateComment : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            PelneLor.BLL.PelneLor_Comment comm = new PelneLor.BLL.PelneLor_Comment();

            string action = Request.QueryString["act"];
            int cid = Convert.ToInt32(Request.QueryString["cmt_ID"]);

            int result = comm.operateComment(action, cid);
            if (result == 1)
            {
                Response.Write("1");
                Response.End();
            }
            else
            {

                Response.Write("0");
                Response.End();
            }

        }

    }
}
