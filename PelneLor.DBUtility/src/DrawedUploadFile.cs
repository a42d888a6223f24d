/*
 * Validates an uploaded image, stamps a watermark onto it, and saves the result under a web folder
 * with a generated unique name. UploadPicFile overlays a second image whose transparency is set by
 * a color matrix, while UploadFile writes a line of white text. Both first require the posted
 * content type to appear in the UpImageType setting, and through IsImageFileExtension they require
 * the decoded format to match the file's extension; then they compare the size against
 * ImagesMaxSize. Both return either the saved path relative to the site root or a string starting
 * with "error:" that carries the user message. Any exception is rethrown as a plain Exception
 * holding only the original message.
 */
using System;
using System.Linq;

using System.Drawing;
using System.Drawing.Imaging;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.SqlClient;
using Image = System.Drawing.Image;

namespace PelneLor.DBUtility
{
    /// <summary>
    /// 上传文件类
    /// </summary>
    public class DrawedUploadFile
    {
        /// <summary>
        /// Read once, when the class is first used, so changing the ImagesMaxSize setting later
        /// does not change this copy.
        /// </summary>
        private static string imagesMaxSize = ConfigurationSettings.AppSettings["ImagesMaxSize"];

        /// <summary>
        /// 最大图片大小（单位：KB）
        /// </summary>
        public static int ImagesMaxSize
        {
            get
            {
                // Parses on every read. A missing setting gives null, which Convert.ToInt32 turns
                // into 0, while non-numeric text throws FormatException.
                return Convert.ToInt32(imagesMaxSize);
            }
        }

        /// <summary>
        /// 上传水印图片
        /// </summary>
        /// <param name="fileUpload">上传控件</param> 
        /// <param name="DrawedImage">被盖章的图片地址</param> 
        /// <param name="lucencyPercent">指定盖章的透明度0--100</param> 
        /// <param name="pathDir">默认上传图片路径(~/Uploadfiles/News)</param>
        /// <param name="firstMark">图片前缀信息</param>
        /// <returns></returns>
        public string UploadPicFile(FileUpload fileUpload, string DrawedImage, int lucencyPercent, string pathDir, string firstMark)
        {
            string filename = "";//文件新名称
            string picPath = ""; //按类别保存上传的文件
            Graphics g = null;
            System.Drawing.Image image = null;
            System.Drawing.Image copyImage = null;
            System.Drawing.Image thumbImage2 = null;
            Bitmap bitmap = null;
            // The suffix is everything after the last dot, lower-cased, so "Photo.JPG" gives
            // "jpg". With no dot, LastIndexOf returns -1 and the whole file name becomes the
            // suffix.
            string oldName1 = fileUpload.PostedFile.FileName;
            int indexs = oldName1.LastIndexOf(".");
            string suffix = oldName1.Substring(indexs + 1).ToLower();
            try
            {
                // && stops early, so IsImageFileExtension decodes the stream only when the content
                // type is listed. Contains is a plain substring test on the setting's text.
                bool isUpImageType = ConfigurationSettings.AppSettings["UpImageType"].Contains(fileUpload.PostedFile.ContentType.ToString())
                    && IsImageFileExtension(fileUpload.PostedFile, "." + suffix);//检查文件类型
                // Keeps the part after the last slash, so "image/png" gives "png"; it is used only
                // in the error message.
                string ImageContentType = fileUpload.PostedFile.ContentType.ToString().Substring(fileUpload.PostedFile.ContentType.ToString().LastIndexOf("/") + 1);
                if (isUpImageType)
                {
                    //检查图片大小
                    if (fileUpload.PostedFile.ContentLength / 1024 > ImagesMaxSize)
                    {
                        // Reached when ContentLength / 1024, an integer division, exceeds the
                        // limit. Up to 1023 bytes over still pass: with a 200 KB limit, 205,823
                        // bytes give 200 and are accepted.
                        picPath = "error:对不起！你上传的文件大小大于了" + ImagesMaxSize.ToString() + "KB";
                    }
                    else
                    {
                        
                        string path = HttpContext.Current.Server.MapPath("~/" + pathDir);////得到路径
                        Image.GetThumbnailImageAbort callb = new Image.GetThumbnailImageAbort(ThumbnailCallback);
                        // The watermark is loaded from the site-relative DrawedImage path.
                        // Image.FromFile keeps that file open until thumbImage2 is disposed in the
                        // finally block.
                        thumbImage2 = Image.FromFile(HttpContext.Current.Server.MapPath("~/" + DrawedImage));
                        // Reads the upload stream, which IsImageFileExtension has rewound to
                        // position 0.
                        image = Image.FromStream(fileUpload.PostedFile.InputStream);
                        //图片等比例缩放
                        int t = image.Width;
                        int t2 = image.Height;
                        int w;
                        int h;
                        if (t > t2)
                        {
                            w = 200;
                            h = (int)(((double)t2 / (double)t) * w);
                        }
                        else
                        {
                            h = 200;
                            w = (int)(((double)t/(double)t2) * h);
                        }
                        copyImage = image.GetThumbnailImage(w, h, callb, System.IntPtr.Zero);
                        // The stamp is drawn onto this copy rather than onto the decoded upload,
                        // and the copy is what gets saved.
                        bitmap = new Bitmap(image);
                        ImageAttributes imgAttr = new ImageAttributes();
                         // Identity color matrix except for the alpha scale. With lucencyPercent
                         // 40, every stamp pixel's alpha is multiplied by 0.4, so 100 keeps the
                         // stamp opaque and 0 makes it vanish.
                         float[][] array = {
                                                 new float[] {1.0f, 0.0f, 0.0f, 0.0f, 0.0f},
                                                 new float[] {0.0f, 1.0f, 0.0f, 0.0f, 0.0f},
                                                 new float[] {0.0f, 0.0f, 1.0f, 0.0f, 0.0f},
                                                 new float[] {0.0f, 0.0f, 0.0f, (float)(lucencyPercent / 100.0f), 0.0f},
                                                 new float[] {0.0f, 0.0f, 0.0f, 0.0f, 1.0f}
                                            };
                        //创建一个颜色矩阵
                        ColorMatrix imgMatrix = new ColorMatrix(array);
                        imgAttr.SetColorMatrix(imgMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                        g = Graphics.FromImage(bitmap);
                        // Source and destination rectangles are the same size, so the stamp is
                        // drawn unscaled, with its top-left corner at the image size minus the
                        // stamp size. For example, a 100x50 stamp on an 800x600 upload starts at
                        // (700,550) and fills the bottom-right corner.
                        g.DrawImage(thumbImage2, new Rectangle(image.Width - thumbImage2.Width, image.Height - thumbImage2.Height, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imgAttr);
                        System.Random rd = new Random();
                        //文件新名称
                        filename = firstMark + sjname() + Guid.NewGuid().ToString("N") + "." + suffix;
                        // Saving with the upload's RawFormat keeps the original image encoding.
                        bitmap.Save(path + "\\" + filename, image.RawFormat);
                        // The returned path is relative to the site root and is built from
                        // pathDir, not from the physical folder.
                        picPath = pathDir + "/" + filename;
                    }
                }
                else
                {
                    picPath = "error:对不起！暂不支持你所上传的文件类型：" + ImageContentType;
                }
            }
            catch (Exception ex)
            {
                // Callers see a plain Exception carrying the original message, not the original
                // exception type.
                throw new Exception(ex.Message);
            }
            finally
            {
                // Disposal runs on success, on error and on rethrow alike, so the GDI+ objects and
                // the open watermark file are released.
                if (g != null) g.Dispose();
                if (bitmap != null) bitmap.Dispose();
                if (copyImage != null) copyImage.Dispose();
                if (image != null) image.Dispose();
                if (thumbImage2 != null) thumbImage2.Dispose();
            }
            return picPath;
        }

        /// <summary>
        ///上传文字水印图片
        /// </summary>
        /// <param name="fileUpload">上传控件</param>        
        /// <param name="StrText">水印文字</param>
        /// <param name="lucencyPercent">指定盖章的透明度0-50</param>
        /// <param name="pathDir">默认上传图片路径(~/Uploadfiles/News)</param>
        /// <param name="firstMark">图片前缀信息</param>
        /// <returns></returns>
        public string UploadFile(FileUpload fileUpload, string StrText, int lucencyPercent, string pathDir, string firstMark)
        {
            Graphics g = null;
            System.Drawing.Image image = null;
            System.Drawing.Image copyImage = null;
            Bitmap bitmap = null;
            string oldName1 = fileUpload.PostedFile.FileName;
            int indexs = oldName1.LastIndexOf(".");
            string suffix = oldName1.Substring(indexs + 1).ToLower();
            string filename = "";//文件新名称
            string picPath = ""; //按类别保存上传的文件
            try
            {
                bool isUpImageType = ConfigurationSettings.AppSettings["UpImageType"].Contains(fileUpload.PostedFile.ContentType.ToString())
                    && IsImageFileExtension(fileUpload.PostedFile, "." + suffix);//检查文件类型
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
                        string path = HttpContext.Current.Server.MapPath("~/" + pathDir);////得到路径
                        Image.GetThumbnailImageAbort callb = new Image.GetThumbnailImageAbort(ThumbnailCallback);
                        image = Image.FromStream(fileUpload.PostedFile.InputStream);
                        //图片等比例缩放
                        int t = image.Width;
                        int t2 = image.Height;
                        int w;
                        int h;
                        if (t > t2)
                        {
                            w = 200;
                            h = (int)(((double)t2 / (double)t) * w);
                        }
                        else
                        {
                            h = 200;
                            w = (int)(((double)t / (double)t2) * h);
                        }
                        copyImage = image.GetThumbnailImage(w, h, callb, System.IntPtr.Zero);
                        bitmap = new Bitmap(image);
                        g = Graphics.FromImage(bitmap);
                        //创建背景图像
                        Image bgImage = bitmap;
                        g = Graphics.FromImage(bgImage);
                        // bgImage is the same object as bitmap, so this redraws the upload at full
                        // size over its own copy before the text is added.
                        g.DrawImage(image, 0, 0, bgImage.Width, bgImage.Height);
                        //建立字体对象,颜色对象
                        Font crFont = new Font("Verdana", 32);
                        SolidBrush semiTransBrush2 = new SolidBrush(Color.White);
                        //文字水印的位置
                        string drawStrText = StrText.Trim();
                        g.DrawString(drawStrText, crFont, semiTransBrush2, 10, 10);
                        System.Random rd = new Random();
                        //文件新名称
                        filename = firstMark + sjname() + Guid.NewGuid().ToString("N") + "." + suffix;
                        bitmap.Save(path + "\\" + filename, image.RawFormat);
                        picPath = pathDir + "/" + filename;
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
       /// Joins year, month, day, hour, minute and millisecond with no padding or separators, and
       /// leaves out seconds. The parts therefore run together: month 1 day 12 and month 11 day 2
       /// both give "112".
       /// </summary>
       public static string sjname()
       {
           string names = null;
           names = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.TimeOfDay.Hours.ToString() + DateTime.Now.TimeOfDay.Minutes.ToString() + DateTime.Now.TimeOfDay.Milliseconds.ToString();
           return names;
       }

        private bool ThumbnailCallback()
        {
            return false;
        }

        /// <summary>
        /// Decodes the stream with validateImageData false and finds the installed decoder whose
        /// FormatID equals the decoded format. It accepts the extension when that decoder's list
        /// contains it; for example, the pattern "*.JPG" trimmed to ".JPG" matches ".jpg" because
        /// the comparison ignores case.
        /// </summary>
        private static bool IsImageFileExtension(HttpPostedFile postedFile, string fileExtension)
        {
            System.IO.Stream stream = postedFile.InputStream;
            try
            {
                using (Image img = Image.FromStream(stream, false, false))
                {
                    foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageDecoders())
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
                // Rewinds the shared upload stream whatever happened, so the next Image.FromStream
                // in the upload methods reads from the first byte.
                stream.Position = 0;
            }
            // Reached when GDI+ can't decode the data, which throws the ArgumentException caught
            // above, or when the decoded format's extensions don't include fileExtension.
            return false;
        }
    }
}
