/*
 * Loads an image by a site-relative path. It then either stamps an image or text watermark onto a
 * full-size copy, or draws a proportionally reduced thumbnail. The result is saved under a fresh
 * unique name in the chosen directory. ToWaterMark and ToThumbnailImage are independent: both read
 * SourceImagePath and pass their bitmap to Save, which picks the format from the source extension.
 * Every path goes through MapPath, so both methods need a live HttpContext. Properties must be set
 * before the call; the constructor supplies defaults.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Web;

namespace PelneLor.Common
{
    /// <summary>
    /// 水印位置
    /// </summary>
    public enum ImageAlign
    {
        LeftTop,
        CenterTop,
        RightTop,
        LeftMiddle,
        Center,
        LeftBottom,
        BottomCenter,
        RightBottom,
        /// <summary>
        /// These aliases share the values of CenterTop and LeftMiddle, so Position handles them
        /// through those cases.
        /// </summary>
        TopCenter = CenterTop,
        LeftCenter = LeftMiddle
    }

    /// <summary>
    /// 给上传的商品图片加文字或图片水印，生成缩略图。路径都相对于网站根目录（如 YXUploadFile/YXProduct/Image/a.jpg），
    /// 结果文件以新文件名保存在指定目录中，方法返回其相对路径
    /// </summary>
    public class ImageWaterMark
    {
        #region 属性
        /// <summary>原图片路径</summary>
        public string SourceImagePath { get; set; }
        /// <summary>水印图片路径（设置后加图片水印）</summary>
        public string WaterMarkImagePath { get; set; }
        /// <summary>水印文字（没有水印图片时使用）</summary>
        public string WaterMarkText { get; set; }
        /// <summary>水印位置</summary>
        public ImageAlign WaterMarkAlign { get; set; }
        /// <summary>水印图片的不透明度（0 到 1）</summary>
        public float ImageDeaphaneity { get; set; }
        /// <summary>水印文字的浓度（1 到 10）</summary>
        public int Diaphaneity { get; set; }
        /// <summary>加水印后的图片保存目录</summary>
        public string SaveWaterMarkImagePath { get; set; }
        /// <summary>缩略图保存目录</summary>
        public string ThumbnailImagePath { get; set; }
        /// <summary>缩略图最大宽度</summary>
        public int ThumbnailImageWidth { get; set; }
        /// <summary>缩略图最大高度</summary>
        public int ThumbnailImageHeight { get; set; }
        #endregion

        public ImageWaterMark()
        {
            // The defaults are bottom-right placement, a fully opaque image mark, the strongest
            // text and a 100 by 100 thumbnail box.
            WaterMarkAlign = ImageAlign.RightBottom;
            ImageDeaphaneity = 1f;
            Diaphaneity = 10;
            ThumbnailImageWidth = 100;
            ThumbnailImageHeight = 100;
        }

        /// <summary>
        /// 加水印，返回新图片的相对路径
        /// </summary>
        public string ToWaterMark()
        {
            using (Image source = LoadImage(SourceImagePath))
            using (Bitmap bitmap = new Bitmap(source.Width, source.Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // The source is copied onto a new canvas of the same size first, so the
                    // watermark is drawn over the original pixels.
                    g.DrawImage(source, 0, 0, source.Width, source.Height);
                    // An image mark takes precedence, and text is used only when
                    // WaterMarkImagePath is empty. With neither set, an unmarked copy is still
                    // saved.
                    if (!string.IsNullOrEmpty(WaterMarkImagePath))
                    {
                        using (Image mark = LoadImage(WaterMarkImagePath))
                        {
                            ImageAttributes attr = new ImageAttributes();
                            ColorMatrix matrix = new ColorMatrix();
                            // Matrix33 scales alpha; the value is clamped to 0..1, so 0.4 draws
                            // the mark at 40% opacity and 1.5 becomes 1.
                            matrix.Matrix33 = Math.Max(0f, Math.Min(1f, ImageDeaphaneity));
                            attr.SetColorMatrix(matrix);
                            Point p = Position(source.Size, mark.Size);
                            // The mark is drawn at its own pixel size without scaling. If it is
                            // larger than the source, Position clamps the offsets and the overflow
                            // is clipped.
                            g.DrawImage(mark, new Rectangle(p.X, p.Y, mark.Width, mark.Height), 0, 0, mark.Width, mark.Height, GraphicsUnit.Pixel, attr);
                        }
                    }
                    else if (!string.IsNullOrEmpty(WaterMarkText))
                    {
                        // The font size is one thirtieth of the source width, with a floor of 10
                        // pixels: 600 pixels wide gives 20, 200 gives 10.
                        using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(10, source.Width / 30), FontStyle.Bold, GraphicsUnit.Pixel))
                        using (Brush brush = new SolidBrush(Color.FromArgb(Math.Max(1, Math.Min(10, Diaphaneity)) * 25, Color.White)))
                        {
                            SizeF size = g.MeasureString(WaterMarkText, font);
                            // The measured size is rounded up and placed like an image mark, so
                            // alignment behaves the same for text.
                            Point p = Position(source.Size, Size.Ceiling(size));
                            g.DrawString(WaterMarkText, font, brush, p.X, p.Y);
                        }
                    }
                }
                return Save(bitmap, SaveWaterMarkImagePath, SourceImagePath);
            }
        }

        /// <summary>
        /// 按比例生成缩略图，返回缩略图的相对路径
        /// </summary>
        public string ToThumbnailImage()
        {
            using (Image source = LoadImage(SourceImagePath))
            {
                // The scale is the smaller of the two ratios, capped at 1 so images are never
                // enlarged. A 400x200 source in a 100x100 box gives min(0.25, 0.5) = 0.25, which
                // is 100x50.
                double scale = Math.Min(1d, Math.Min((double)ThumbnailImageWidth / source.Width, (double)ThumbnailImageHeight / source.Height));
                // Truncation can give 0 for very thin images, and Max keeps the bitmap at least 1
                // pixel: 1000x5 at 0.1 gives 100x1.
                int w = Math.Max(1, (int)(source.Width * scale));
                int h = Math.Max(1, (int)(source.Height * scale));
                using (Bitmap bitmap = new Bitmap(w, h))
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        g.DrawImage(source, 0, 0, w, h);
                    }
                    return Save(bitmap, ThumbnailImagePath, SourceImagePath);
                }
            }
        }

        /// <summary>
        /// Returns the top-left corner for the mark with a 10-pixel margin, and clamps the right,
        /// bottom and centre offsets to 0. An 800x600 image with a 200x50 mark at RightBottom gives
        /// (590, 540).
        /// </summary>
        private Point Position(Size image, Size mark)
        {
            int right = Math.Max(0, image.Width - mark.Width - 10), bottom = Math.Max(0, image.Height - mark.Height - 10);
            int centerX = Math.Max(0, (image.Width - mark.Width) / 2), centerY = Math.Max(0, (image.Height - mark.Height) / 2);
            switch (WaterMarkAlign)
            {
                case ImageAlign.LeftTop: return new Point(10, 10);
                case ImageAlign.CenterTop: return new Point(centerX, 10);
                case ImageAlign.RightTop: return new Point(right, 10);
                case ImageAlign.LeftMiddle: return new Point(10, centerY);
                case ImageAlign.Center: return new Point(centerX, centerY);
                case ImageAlign.LeftBottom: return new Point(10, bottom);
                case ImageAlign.BottomCenter: return new Point(centerX, bottom);
                // RightBottom and any value not named above land here.
                default: return new Point(right, bottom);
            }
        }

        private static Image LoadImage(string relativePath)
        {
            // FileMode.Open throws when the file does not exist.
            using (FileStream fs = new FileStream(MapPath(relativePath), FileMode.Open, FileAccess.Read))
            {
                // Copying into a new Bitmap detaches the result from the stream, which closes when
                // this block exits.
                return new Bitmap(Image.FromStream(fs));
            }
        }

        private static string Save(Bitmap bitmap, string directory, string sourcePath)
        {
            // Trailing slashes are trimmed so exactly one separator precedes the file name. A null
            // or empty directory maps to the site root, and the returned path then starts with
            // "/".
            string dir = (directory ?? string.Empty).TrimEnd('/');
            Directory.CreateDirectory(MapPath(dir));
            string extension = Path.GetExtension(sourcePath).ToLowerInvariant();
            // Only .png and .gif keep their own format; any other extension is encoded as JPEG but
            // keeps its extension in the name.
            ImageFormat format = extension == ".png" ? ImageFormat.Png : extension == ".gif" ? ImageFormat.Gif : ImageFormat.Jpeg;
            // A millisecond timestamp plus 8 hex characters of a new GUID keeps concurrent saves
            // from picking the same name. A source without an extension gets ".jpg".
            string fileName = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + Guid.NewGuid().ToString("N").Substring(0, 8) + (extension.Length > 0 ? extension : ".jpg");
            bitmap.Save(Path.Combine(MapPath(dir), fileName), format);
            return dir + "/" + fileName;
        }

        private static string MapPath(string relativePath)
        {
            // Leading "~" and "/" are stripped and "~/" is prepended, so "a/b.jpg", "/a/b.jpg" and
            // "~/a/b.jpg" all map to the same physical file.
            return HttpContext.Current.Server.MapPath("~/" + (relativePath ?? string.Empty).TrimStart('~', '/'));
        }
    }
}
