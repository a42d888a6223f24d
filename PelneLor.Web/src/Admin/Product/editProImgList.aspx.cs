/*
 * Updates the description of one gallery image from request values and answers "success" only when
 * Amend returns 1, otherwise "fail".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Shop.Web.UI;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
using PowerTree;


namespace PelneLor.Web.Admin.Product
{
    public partial class editProImgList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                PelneLor.BLL.PelneLor_ProGallery bll = new PelneLor.BLL.PelneLor_ProGallery();
                int editID = Convert.ToInt32(Request["proImg_ID"]);
                int proID = Convert.ToInt32(Request["proID"]);


                string ProG_ImageDescription = Request["ProG_ImageDescription"];
                if (bll.Amend(editID, ProG_ImageDescription) == 1)
                {
                    Response.Write("success");
                    Response.End();
                }
                else
                {
                    Response.Write("fail");
                    Response.End();
                }
               
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Response.End raises ThreadAbortException; rethrowing it keeps the general catch
                // below from answering "fail" after "success" was written.
                throw;
            }
            catch
            {
                Response.Write("fail");
                Response.End();
            }
        }
    }
}
