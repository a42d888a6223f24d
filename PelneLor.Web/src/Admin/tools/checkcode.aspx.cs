/*
 * Serves a five-character check-code image. GenerateCheckCode builds the code from a cryptographic
 * random source and stores it in a "CheckCode" cookie. CreateCheckCodeImage then draws it with
 * noise and writes it to the response as a GIF. The cookie is a response header, so the later
 * ClearContent call, which drops only body output, leaves it in place.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using PelneLor.Common;
using PelneLor.Model;
using PelneLor.BLL;
namespace PelneLor.Web.Admin.tools
{
    public partial class checkcode : System.Web.UI.Page
    {
       
        protected void Page_Load(object sender, EventArgs e)
        {
            // An expiry of -1 marks the response as already stale, so browsers fetch a new image
            // on every request.
            Response.Expires = -1;

            if (!IsPostBack && Request["id"] == "")
            {
                CreateCheckCodeImage(GenerateCheckCode());
            }
            else
            {
                CreateCheckCodeImage(GenerateCheckCode());
            }
        }
        private string GenerateCheckCode()
        {
            int number;
            char code;
            string checkCode = String.Empty;
            for (int i = 0; i < 5; i++)
            {
                number = NextSecureNumber();  
                // Even numbers give a digit and odd numbers give a letter. Example: 1234 is even,
                // so '0' + 4 gives '4'. 1235 is odd and 1235 % 26 = 13, so 'A' + 13 gives 'N'.
                if (number % 2 == 0)
                    code = (char)('0' + (char)(number % 10));
                else
                    code = (char)('A' + (char)(number % 26));  
                checkCode += code.ToString();
            }
             
            // The code goes to the client in a cookie named "CheckCode" so a later request can
            // compare it with what the user typed.
            Response.Cookies.Add(new HttpCookie("CheckCode", checkCode));   
            return checkCode;
        }
        private static int NextSecureNumber()
        {
            byte[] buffer = new byte[4];
            using (System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                rng.GetBytes(buffer);
            }
            // Masking with int.MaxValue clears the sign bit, so the result is 0 or more and the
            // remainders above are never negative.
            return BitConverter.ToInt32(buffer, 0) & int.MaxValue;
        }
        private void CreateCheckCodeImage(string checkCode)
        {
            if (checkCode == null || checkCode.Trim() == String.Empty)
                return;




            // The width allows 12.5 pixels per character, rounded up. Five characters give 62.5,
            // which rounds to 63 pixels; the height is fixed at 22.
            System.Drawing.Bitmap image = new System.Drawing.Bitmap((int)Math.Ceiling(checkCode.Length * 12.5), 22);
            Graphics g = Graphics.FromImage(image);

            try
            { 
                // System.Random only places the noise lines and pixels. The characters come from
                // NextSecureNumber.
                Random random = new Random();
         
                g.Clear(Color.White);
         
                // The 25 silver lines are drawn before the text, so they sit behind it. The 100
                // random pixels are drawn after it, so they sit on top.
                for (int i = 0; i < 25; i++)
                {
                    int x1 = random.Next(image.Width);
                    int x2 = random.Next(image.Width);
                    int y1 = random.Next(image.Height);
                    int y2 = random.Next(image.Height);

                    g.DrawLine(new Pen(Color.Silver), x1, y1, x2, y2);
                }
                Font font = new System.Drawing.Font("Arial", 12, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic));
                System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, image.Width, image.Height),
                 Color.Blue, Color.DarkRed, 1.2f, true);
                g.DrawString(checkCode, font, brush, 2, 2);
     
                for (int i = 0; i < 100; i++)
                {
                    int x = random.Next(image.Width);
                    int y = random.Next(image.Height);

                    // random.Next() is never negative, so its top bit is 0 and the alpha byte
                    // taken from it ranges from 0 to 127.
                    image.SetPixel(x, y, Color.FromArgb(random.Next()));
                }

                // Subtracting 1 keeps the right and bottom edges of the border inside the bitmap.
                g.DrawRectangle(new Pen(Color.Silver), 0, 0, image.Width - 1, image.Height - 1);

                MemoryStream stream = new MemoryStream();
                image.Save(stream, ImageFormat.Gif);


                // Clears any page markup buffered so far, so the response body holds only the GIF
                // bytes.
                Response.ClearContent();
                Response.ContentType = "image/Gif";
                Response.BinaryWrite(stream.ToArray());

            }
            finally
            { 
                // Runs even when drawing or saving throws, so the Graphics and Bitmap are always
                // released.
                g.Dispose();
                image.Dispose();
            }
        }
    }
}
