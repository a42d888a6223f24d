/*
 * Serves a captcha image. Page_Load generates a five-character code from cryptographic random
 * bytes, stores it in Session["Cookies"], and renders it as a GIF with noise lines, noise dots and
 * a border, written straight to the response.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PelneLor.Web.Membercenter
{
    public class checkcode : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            CreateCheckCodeImage(GenerateCheckCode());
            
        }

        private string GenerateCheckCode()
        {
            int number;
            char code;
            string checkCode = String.Empty;
            byte[] buffer = new byte[4];

            using (RNGCryptoServiceProvider random = new RNGCryptoServiceProvider())
            {
                for (int i = 0; i < 5; i++)
                {
                    random.GetBytes(buffer);
                    // Masking with int.MaxValue clears the sign bit so the modulo results below
                    // are never negative.
                    number = BitConverter.ToInt32(buffer, 0) & int.MaxValue;

                    // Even numbers give a digit and odd numbers give a letter. For example, 1234
                    // is even and gives '0' + 4 = '4', while 1235 is odd, 1235 % 26 is 13, and it
                    // gives 'N'.
                    if (number % 2 == 0)
                        code = (char)('0' + (char)(number % 10)); 
                    else
                        code = (char)('A' + (char)(number % 26));

                    checkCode += code.ToString();
                }
            }
            // Each request overwrites the previous code, so the session holds only the text of the
            // most recent image.
            Session["Cookies"] = checkCode;

            return checkCode;
        }

        private void CreateCheckCodeImage(string checkCode)
        {
            // With no code there is no image and the response is left untouched.
            if (checkCode == null || checkCode.Trim() == String.Empty)
                return;
            // Width is 12.5 pixels per character rounded up, so five characters give a 63 by 22
            // bitmap.
            System.Drawing.Bitmap image = new System.Drawing.Bitmap((int)Math.Ceiling((checkCode.Length * 12.5)), 22);
            Graphics g = Graphics.FromImage(image);

            try
            {
                //生成随机生成器
                Random random = new Random();

                //清空图片背景颜色
                g.Clear(Color.White);

                //画图片的背景噪音线
                for (int i = 0; i < 25; i++)
                {
                    int x1 = random.Next(image.Width);
                    int x2 = random.Next(image.Width);
                    int y1 = random.Next(image.Height);
                    int y2 = random.Next(image.Height);

                    g.DrawLine(new Pen(Color.Silver), x1, y1, x2, y2);
                }

                Font font = new System.Drawing.Font("Arial", 12, (FontStyle.Bold | FontStyle.Italic));
                // The gradient spans the whole image, running from blue to dark red at a 1.2
                // degree angle.
                System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, image.Width, image.Height),
                 Color.Blue, Color.DarkRed, 1.2f, true);
                g.DrawString(checkCode, font, brush, 2, 2);

                //画图片的前景噪音点
                for (int i = 0; i < 100; i++)
                {
                    int x = random.Next(image.Width);
                    int y = random.Next(image.Height);

                    // The random int is read as a packed ARGB value, so each dot gets an arbitrary
                    // colour.
                    image.SetPixel(x, y, Color.FromArgb(random.Next()));
                }

                //画图片的边框线
                g.DrawRectangle(new Pen(Color.Silver), 0, 0, image.Width - 1, image.Height - 1);

                //保存图片数据
                MemoryStream stream = new MemoryStream();
                image.Save(stream, ImageFormat.Gif);

                //输出图片流
                Response.ClearContent();
                // ClearContent runs first so the body holds only the GIF bytes.
                Response.ContentType = "image/Gif";
                Response.BinaryWrite(stream.ToArray());
            }
            finally
            {
                // The finally block disposes the graphics and the bitmap even if drawing or saving
                // throws.
                g.Dispose();
                image.Dispose();
            }
        }
    }
}
