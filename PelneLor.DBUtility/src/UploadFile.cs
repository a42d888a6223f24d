/*
 * Saves an uploaded image file unchanged under a web folder with a generated name. Before saving,
 * it checks the content type, the size, and that the extension matches the decoded image format.
 * The two UploadPicFile overloads differ in the size limit, a caller-given maxSize or the
 * ImagesMaxSize setting, and in how the time part of the name is built. Both return a
 * site-relative path or a string starting with "error:". LogoMaxSize and ArticleMaxSize only
 * expose their settings as raw strings.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;


namespace PelneLor.DBUtility
{
    /// <summary>
    /// 功能说明：上传文件类
    /// </summary>
    public class UploadFile
    {
        /// <summary>
        /// These static copies of the settings are read once, when the class is first used.
        /// </summary>
        private static string imagesMaxSize = ConfigurationSettings.AppSettings["ImagesMaxSize"];

        /// <summary>
        /// 最大图片大小（单位：KB）
        /// </summary>
        public static int ImagesMaxSize
        {
            get
            {
                // A missing setting gives null, which Convert.ToInt32 turns into 0, so any upload
                // of 1024 bytes or more then exceeds the limit.
                return Convert.ToInt32(imagesMaxSize);
            }
        }

        private static string _LogoMaxSize = ConfigurationSettings.AppSettings["LogoMaxSize"];//标志块文件大小
        public static string LogoMaxSize
        {
            get
            {
                // Returned as the raw setting text, or null when the key is absent; callers do any
                // parsing.
                return _LogoMaxSize;
            }
        }

        private static string _ArticleMaxSize = ConfigurationSettings.AppSettings["ArticleMaxSize"];
        public static string ArticleMaxSize
        {
            get
            {
                return _ArticleMaxSize;
            }
        }

        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="fileUpload">上传控件</param>
        /// <param name="pathDir">默认上传图片路径(~/Uploadfiles/News)</param>
        /// <param name="firstMark">图片前缀信息</param>
        /// <param name="maxSize">图片最大大小（单位：KB）</param>
        /// <returns></returns>
        public static string UploadPicFile(FileUpload fileUpload, string pathDir, string firstMark, int maxSize)
        {
            string filename = "";//文件新名称
            string picPath = ""; //按类别保存上传的文件
            try
            {
                // Unlike the watermarking class, this checks the decoded format only after the
                // size check, so oversize files are rejected without being decoded.
                bool isUpImageType = ConfigurationSettings.AppSettings["UpImageType"].Contains(fileUpload.PostedFile.ContentType.ToString());//检查文件类型
                string ImageContentType = fileUpload.PostedFile.ContentType.ToString().Substring(fileUpload.PostedFile.ContentType.ToString().LastIndexOf("/") + 1);
                if (isUpImageType)
                {
                    //检查图片大小
                    if (fileUpload.PostedFile.ContentLength / 1024 > maxSize)
                    {
                        // Integer division lets up to 1023 bytes beyond maxSize through.
                        picPath = "error:对不起！你所上传的文件大小大于了" + maxSize.ToString() + "KB";
                    }
                    else
                    {
                        //检查文件扩展名
                        string fileExtension = fileUpload.PostedFile.FileName.Substring(fileUpload.PostedFile.FileName.LastIndexOf('.'));
                        // fileExtension keeps the dot and its original case, e.g. ".JPG". A file
                        // name with no dot makes LastIndexOf return -1, so Substring throws and
                        // the catch below rethrows it as a plain Exception.
                        if (!IsImageFileExtension(fileUpload.PostedFile, fileExtension))
                        {
                            picPath = "error:对不起！暂不支持你所上传的文件类型：" + ImageContentType;
                        }
                        else
                        {
                            System.Random rd = new Random();
                            //文件新名称
                            filename = firstMark + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + "_" + Guid.NewGuid().ToString("N") + fileExtension;
                            // The name is the prefix, the unpadded year, month and day, an
                            // underscore, a GUID and the original extension. MapPath maps pathDir
                            // under the site root to a physical folder.
                            string path = HttpContext.Current.Server.MapPath("~/" + pathDir);
                            // SaveAs writes the posted bytes as they are, with no re-encoding.
                            fileUpload.SaveAs(path + "\\" + filename);
                            picPath = pathDir + "/" + filename;
                        }
                    }
                }
                else
                {
                    picPath = "error:对不起！暂不支持你所上传的文件类型：" + ImageContentType;
                }
            }
            catch (Exception ex)
            {
                // Callers get only the message of whatever failed, under the plain Exception type.
                throw new Exception(ex.Message);
            }
            return picPath;
        }


        /// <summary>
        /// Same flow as the overload above, but the limit is ImagesMaxSize and the name comes from
        /// sjname, which adds hour, minute and millisecond and has no underscore.
        /// </summary>
        public static string UploadPicFile(FileUpload fileUpload, string pathDir, string firstMark)
        {
            string filename = "";//文件新名称
            string picPath = ""; //按类别保存上传的文件
            try
            {
                bool isUpImageType = ConfigurationSettings.AppSettings["UpImageType"].Contains(fileUpload.PostedFile.ContentType.ToString());//检查文件类型
                string ImageContentType = fileUpload.PostedFile.ContentType.ToString().Substring(fileUpload.PostedFile.ContentType.ToString().LastIndexOf("/") + 1);
                if (isUpImageType)
                {
                    //检查图片大小
                    if (fileUpload.PostedFile.ContentLength / 1024 > ImagesMaxSize)
                    {
                        picPath = "error:对不起！你上传的文件大小大于了" + ImagesMaxSize.ToString() + "KB";
                    }
                    else
                    {
                        //检查文件扩展名
                        string fileExtension = fileUpload.PostedFile.FileName.Substring(fileUpload.PostedFile.FileName.LastIndexOf('.'));
                        if (!IsImageFileExtension(fileUpload.PostedFile, fileExtension))
                        {
                            picPath = "error:对不起！暂不支持你所上传的文件类型：" + ImageContentType;
                        }
                        else
                        {
                            System.Random rd = new Random();
                            //文件新名称
                             filename = firstMark + sjname() +Guid.NewGuid().ToString("N")+ fileExtension;
                            try
                            {
                                string path = HttpContext.Current.Server.MapPath("~/" + pathDir);
                                fileUpload.SaveAs(path + "\\" + filename);
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                            picPath = pathDir + "/" + filename;
                        }
                    }
                }
                else
                {
                    picPath = "error:对不起！暂不支持你所上传的文件类型：" + ImageContentType;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return picPath;
        }


        /// <summary>
        /// Same check as in the watermarking class: the decoder for the decoded format must list
        /// fileExtension, compared ignoring case. The stream is rewound afterwards so it is back at
        /// the start for whatever reads it next.
        /// </summary>
        private static bool IsImageFileExtension(HttpPostedFile postedFile, string fileExtension)
        {
            System.IO.Stream stream = postedFile.InputStream;
            try
            {
                using (System.Drawing.Image img = System.Drawing.Image.FromStream(stream, false, false))
                {
                    foreach (System.Drawing.Imaging.ImageCodecInfo codec in System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders())
                    {
                        if (codec.FormatID == img.RawFormat.Guid && codec.FilenameExtension != null)
                        {
                            foreach (string pattern in codec.FilenameExtension.Split(';'))
                            {
                                if (string.Equals(pattern.Trim().TrimStart('*'), fileExtension, StringComparison.OrdinalIgnoreCase))
                                    return true;
                            }
                        }
                    }
                }
            }
            catch (ArgumentException)
            {
            }
            finally
            {
                stream.Position = 0;
            }
            return false;
        }

        /// <summary>
        /// Unpadded and without seconds, so hour 1 minute 23 and hour 12 minute 3 both give "123";
        /// the GUID that follows carries the uniqueness.
        /// </summary>
        public static string sjname()
        {
            string names = null;
            names = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.TimeOfDay.Hours.ToString() + DateTime.Now.TimeOfDay.Minutes.ToString() + DateTime.Now.TimeOfDay.Milliseconds.ToString();
            return names;
        }

    }
}
