/*
 * Backs up the site database to a dated file under App_Data and sends that file to the browser as
 * a download. On a click, WebPublic.DbBackup writes the file, and the handler polls for it before
 * reading it into memory and writing it as an attachment. If either step fails, a message box is
 * shown and no file is sent.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Text;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.SQLServerDAL;

namespace PelneLor.Web.Admin.WebsiteInstall
{
    public partial class BackDatabase : System.Web.UI.Page
    {
       
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
            
            }
        }

        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
         {

            // The name carries only the date, so every backup taken on the same calendar day uses
            // the same path.
            string fileName = Path.Combine(Request.MapPath("~/App_Data"), DateTime.Now.ToString("yyyy年MM月dd日") + "数据库备份.dat");
            if (!WebPublic.DbBackup(fileName))
            {
                PelneLor.Common.WebPublic.WebMessageBox(this.Page, "备份数据库时出错,\n\n请用数据库管理工具管理数据库备份和恢复.");
            }
            else
            {
                int i = 0;
                //等待服务端数据库备份成功，超时10秒后认为操作失败
                while (!File.Exists(fileName) && i < 10)
                {
                    System.Threading.Thread.Sleep(1000);
                    i++;
                }

                if (!File.Exists(fileName))
                {
                    PelneLor.Common.WebPublic.WebMessageBox(this.Page, "没有找到备份数据库文件,\n\n请用数据库管理工具管理数据库备份和恢复.");
                    return;
                }
              

                //向客户端输出流，下载数据库                    
                FileStream fs = File.Open(fileName, FileMode.Open, FileAccess.Read);
                byte[] ay = new byte[fs.Length];
                fs.Read(ay, 0, (int)fs.Length);
                fs.Close();
                // Clearing the content and headers drops anything the page had already buffered,
                // so the download holds only the backup bytes.
                Response.ClearContent();
                Response.ClearHeaders();
                Response.Charset = "UTF-8";
                Response.ContentEncoding = System.Text.Encoding.UTF8;
                Response.ContentType = "application/oct-stream";
                // The name is URL-encoded so that its non-ASCII date and suffix characters survive
                // in the header.
                Response.AppendHeader("content-disposition", "Attachment; filename=" + Server.UrlEncode(DateTime.Now.ToString("yyyy年MM月dd日") + "数据库备份.dat"));
                Response.BinaryWrite(ay);
                Response.Flush();
              
                // Ending the response stops the page lifecycle, so no page markup is added after
                // the file bytes.
                Response.End();
                Response.End();
            }         
        
        }
    }
}
