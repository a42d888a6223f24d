/*
 * Updates the description of one product gallery image for an asynchronous request and answers
 * with the plain text "success" or "fail". The same ownership-or-permission check as the delete
 * page runs first, then Amend, and each answer ends the response.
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


                //管理员要有修改商品的权限，会员只改自己商品的相册描述
                PelneLor.Model.PelneLor_ProGallery gallery = bll.GetModel(editID);
                PelneLor.Model.Product product = new PelneLor.BLL.Product().GetIdModel(gallery == null ? 0 : Convert.ToInt32(gallery.Pro_ID));
                if (!PowerPass.isPass("001008004", PowerPanel.PowerType.update) && (Session["MemberID"] == null || Convert.ToString(product.Pro_PutoutID) != Session["MemberID"].ToString() || product.Pro_PutoutTypeId != 1))
                {
                    Response.Write("fail");
                    // Response.End stops the request here, so Amend is never reached without
                    // rights.
                    Response.End();
                }
                string ProG_ImageDescription = Request["ProG_ImageDescription"];
                // Only a result of exactly 1 counts as success; any other value answers "fail".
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
                // Response.End raises this exception, and rethrowing it keeps the general catch
                // below from adding "fail" after "success" or "fail" has already been written.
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
