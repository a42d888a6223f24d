/*
 * Static helpers for picture files: an upload passes straight to UploadFile.UploadPicFile and
 * returns its result, and a delete removes the file at a physical path if one exists.
 */
using System.IO;
using System.Web.UI.WebControls;
using PelneLor.DBUtility;

namespace PelneLor.Common
{
    /// <summary>
    /// 上传图片（按 UploadFile 的类型和大小检查保存），删除图片
    /// </summary>
    public class UploadCommonImage
    {
        /// <summary>
        /// 上传图片到 pathDir（相对网站根目录），文件名以 firstMark 开头；返回相对路径，失败时返回以“error:”开头的说明
        /// </summary>
        public static string UploadPicFile(FileUpload fileUpload, string pathDir, string firstMark, string kind)
        {
            // The kind argument is not passed on, so it never affects the result.
            return UploadFile.UploadPicFile(fileUpload, pathDir, firstMark);
        }

        /// <summary>
        /// 删除文件（物理路径），文件不存在时不做任何事
        /// </summary>
        public static void DeleteFile(string path)
        {
            if (File.Exists(path))
                File.Delete(path);
        }
    }
}
