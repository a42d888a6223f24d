/*
 * Handles an asynchronous request to delete one product gallery image and answers in plain text:
 * "fail" when the caller lacks rights, when the image path leaves the list folder, or when
 * anything throws; otherwise it returns the refreshed gallery HTML. Page_Load checks rights
 * against the product that owns the gallery record. It then removes the image file, then the
 * database row, and finally calls imgList for the product ID given in the request.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Shop.Web.UI;
using System.Text;
using System.IO;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
using PowerTree;


namespace PelneLor.Web.Admin.Product
{
    public partial class delProImgList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                PelneLor.BLL.PelneLor_ProGallery bll = new PelneLor.BLL.PelneLor_ProGallery();
                int editID = Convert.ToInt32(Request["proImg_ID"]);
                int proID = Convert.ToInt32(Request["proID"]);

                string proImgAdd = Request["ProG_ImageAddress"];

                //管理员要有删除商品的权限，会员只删自己商品的相册图片
                PelneLor.Model.PelneLor_ProGallery gallery = bll.GetModel(editID);
                PelneLor.Model.Product product = new PelneLor.BLL.Product().GetIdModel(gallery == null ? 0 : Convert.ToInt32(gallery.Pro_ID));
                // The check passes if the admin permission is granted, or if the session member is
                // the product's publisher and Pro_PutoutTypeId is 1; both IDs are compared as
                // strings.
                if (!PowerPass.isPass("001008003", PowerPanel.PowerType.D) && (Session["MemberID"] == null || Convert.ToString(product.Pro_PutoutID) != Session["MemberID"].ToString() || product.Pro_PutoutTypeId != 1))
                {
                    Response.Write("fail");
                    return;
                }

                string listFolder = Path.GetFullPath(Server.MapPath("../../YXUploadFile/YXProduct/List/"));
                // The folder must end with a separator so the prefix test below cannot match a
                // sibling folder such as List2.
                if (!listFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    listFolder += Path.DirectorySeparatorChar;
                }
                string imgPath = Path.GetFullPath(Server.MapPath("../../YXUploadFile/YXProduct/List/" + proImgAdd));
                // Rejects any address that resolves outside the list folder; for example,
                // "../x.jpg" becomes .../YXProduct/x.jpg, which lacks the prefix.
                if (!imgPath.StartsWith(listFolder, StringComparison.OrdinalIgnoreCase))
                {
                    Response.Write("fail");
                    return;
                }

                // The file is deleted before the row, so if this call throws, the row stays and
                // the catch answers "fail".
                FileAccessHelper.FileDelete(imgPath);
           
                bll.Delete(editID);
               
                Response.Write(imgList(proID));

            }
            catch
            {
                Response.Write("fail");
            }

        }
        /// <summary>
        /// 独立出本类，js只能调用此后台类
        /// </summary>
        public string imgList(int proID)
        {
            // This is the filter text passed to GetList; for example, proID 15 gives " Pro_ID=15".
            string tempSql = " Pro_ID=" + proID;

            StringBuilder imgHtml = new StringBuilder();

            PelneLor.BLL.PelneLor_ProGallery imgbll = new PelneLor.BLL.PelneLor_ProGallery();

            DataSet ds1 = imgbll.GetList(tempSql);
            if (ds1.Tables[0].Rows.Count > 0)
            {
                int i = 0;
                imgHtml.Append("<table>");
                imgHtml.Append("<tr>");
                foreach (DataRow dr1 in ds1.Tables[0].Rows)
                {
                    // Each image gets one cell: a thumbnail, an editable title box whose id
                    // img{ProG_ID}Info is passed to editProImgList, and delete and edit links that
                    // call client functions with the image and product IDs; only the title is
                    // HTML-encoded.
                    imgHtml.Append("<td algin=\"center\"><img width=\"100px\" height=\"100px\" src=\"../../" + dr1["ProG_ImageAddress"] + "\" /><br /><input type=\"text\"  style=\"width:100px\" class=\"imgTxt\" name=\"img" + dr1["ProG_ID"] + "Info\" id=\"img" + dr1["ProG_ID"] + "Info\" value=\"" + HttpUtility.HtmlEncode(Convert.ToString(dr1["prog_title"])) + "\" /><br /><span onclick=\"delProImgList(" + dr1["ProG_ID"] + "," + dr1["Pro_ID"] + ");\" style=\"cursor:hand;width:45px\">删除</span>&nbsp;&nbsp;<span onclick=\"editProImgList(" + dr1["ProG_ID"] + "," + dr1["Pro_ID"] + ",'img" + dr1["ProG_ID"] + "Info');\" style=\"cursor:hand;width:45px\">修改</span></td>");

                    i++;
                    // A new row starts after every seventh cell; for example, 9 images give a row
                    // of 7 and a row of 2.
                    if (i % 7 == 0)
                    {
                        imgHtml.Append("</tr>" + "<tr>");
                    }
                }
                imgHtml.Append("</tr></table>");
            }
            else
            {
                imgHtml.Append("该商品暂无相册");
            }

            return imgHtml.ToString();
        }

    }
}
