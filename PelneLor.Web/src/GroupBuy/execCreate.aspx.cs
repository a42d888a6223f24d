/*
 * Handles a form POST that starts a group buy when the Type parameter is "Add". CreateGroupBuy
 * reads the product's deposit and the signed-in member's remaining funds, and only when the funds
 * exceed the deposit does it call CreateMode. CreateMode builds the record from request parameters
 * and session values, and may save a resized copy of an uploaded image. The record is then added,
 * and afterwards the member's balance is overwritten with the balance minus the deposit.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Web.Configuration;
using System.Collections.Generic;

namespace PelneLor.Web.GroupBuy
{
    public partial class execCreate : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Work happens only for a POST whose Type parameter is exactly "Add"; GET requests and
            // any other Type render the page without changes.
            if(Request.HttpMethod == "POST" && !string.IsNullOrEmpty(Request.Params["Type"]) && Request.Params["Type"] == "Add")
            {
                CreateGroupBuy();
            }
        }
        /// <summary>
        /// 根据URL上传的数值来获取Model对象的值
        /// </summary>
        /// <returns>PelneLor_GroupBuy1</returns>
        PelneLor.Model.PelneLor_GroupBuy1 CreateMode()
        {
            // A missing proid becomes 0, which makes this method return null; a non-numeric value
            // makes Convert.ToInt32 throw a FormatException.
            int proid = string.IsNullOrEmpty(Request.Params["proid"]) ? 0 : Convert.ToInt32(Request.Params["proid"]);
            string proname = string.IsNullOrEmpty(Request.Params["proname"]) ? "" : Request.Params["proname"];
            
            PelneLor.Model.PelneLor_GroupBuy1 mode = new PelneLor.Model.PelneLor_GroupBuy1();
            // Returning null tells CreateGroupBuy to report failure, and in that case no balance
            // is deducted.
            if(proid == 0 || string.IsNullOrEmpty(proname))
            {
                return null;
            }
            else
            {
                // A missing session member becomes ID 0 and an empty name rather than an
                // exception.
                mode.MemID = Session["MemberID"] != null ? Convert.ToInt32(Session["MemberID"]) : 0;
                mode.MemName = Session["MemberName"] != null ? Convert.ToString(Session["MemberName"]) : "";
                mode.ProID = proid;
                mode.ProName = proname;
                mode.StateStr = 0;
                mode.TitleStr = WebUtility.replaceStr(Request.Params["activityename"]);
                //图片上传处理
                if (Request.Files.Count>0)
                {
                    // An empty file field still counts in Request.Files, so the content length is
                    // checked as well; an empty upload falls through to an empty PicUrl.
                    if(Request.Files[0].ContentLength > 0)
                    {
                        // The limit is in kilobytes and is compared against ContentLength / 1024
                        // with integer division: 2,098,175 bytes gives 2048 and passes, while
                        // 2,098,176 bytes gives 2049 and is rejected.
                        int iLimitFileSize = 2048;//设置上传的图片不能大于2M
                        HttpPostedFile aPostFile = Request.Files[0];
                        string SavePath = System.Configuration.ConfigurationSettings.AppSettings["grouppic"].ToString();
                        string Prefix = System.Configuration.ConfigurationSettings.AppSettings["groupPre"].ToString();
                        string SaveFile = "";
                        string sErrMsg = "";
                        try
                        { 
                            //检查文件的MIME类型是否允许
                            bool brc = System.Configuration.ConfigurationSettings.AppSettings["UpImageType"].Contains(aPostFile.ContentType.ToString());
                            //检查文件的扩展名
                            string sfileEx = aPostFile.ContentType.ToString().Substring(aPostFile.ContentType.ToString().LastIndexOf("/") + 1);
                            // The MIME check at the line above is a substring match against the
                            // configured UpImageType text, not a match on a list entry.
                            if (brc == true)
                            {
                                if (aPostFile.ContentLength / 1024 > iLimitFileSize)
                                {
                                    sErrMsg = "对不起！你所上传的文件大小大于了" + iLimitFileSize.ToString() + "KB";
                                }
                                else
                                {

                                    string sFileEx = ".jpg";//缩略图统一以JPEG格式保存
                                    Random ra = new Random();
                                    // The name is the prefix plus year, month and day with no zero
                                    // padding, an underscore, a non-negative random integer and
                                    // ".jpg", so names can repeat.
                                    SaveFile = Prefix + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + "_" + ra.Next().ToString() + sFileEx;

                                    // MapPath resolves the configured folder against the
                                    // application root; the saved URL stored later stays relative
                                    // as SavePath/SaveFile.
                                    string serverpath = System.Web.HttpContext.Current.Server.MapPath("~/" + SavePath);

                                    //根据原始图片构建一个新的图片
                                    using (System.Drawing.Image OldImage = System.Drawing.Image.FromStream(aPostFile.InputStream))
                                    {
                                        Int32 NewWidth = 140;//设置新图片的宽度为140像素
                                        // Height keeps the aspect ratio with integer math: an
                                        // 800×600 upload gives 600 * 140 / 800 = 105 pixels.
                                        Int32 NewHeight = OldImage.Height * NewWidth / OldImage.Width;
                                        using (System.Drawing.Image NewImage = new System.Drawing.Bitmap(NewWidth, NewHeight))
                                        using (Graphics g = System.Drawing.Graphics.FromImage(NewImage))
                                        {
                                            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High; //质量　插补的质量　　

                                            //控件背景清空　
                                            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                                            g.Clear(Color.Transparent);

                                            Int32 xPosition = 0;//图片的横向开始位置，从图片的最左侧开始写起
                                            Int32 yPosition = 0;//图片的纵向开始位置，从图片的最上面开始写起
                                            Int32 W = OldImage.Width;//获取原始图片的宽度
                                            Int32 H = OldImage.Height;//获取原始图片的高度
                                            // The whole source rectangle is scaled into the
                                            // 140-pixel-wide target, so the image is resized, not
                                            // cropped.
                                            g.DrawImage(OldImage, new Rectangle(0, 0, NewWidth, NewHeight), new Rectangle(xPosition, yPosition, W, H), GraphicsUnit.Pixel);//新图片在内存中生成完成　
                                            try
                                            {
                                                // The file is written to disk before PicUrl is set,
                                                // so PicUrl is assigned only when the save did not
                                                // throw.
                                                NewImage.Save(System.IO.Path.Combine(serverpath, SaveFile), System.Drawing.Imaging.ImageFormat.Jpeg);
                                            }
                                            catch(System.Exception ex)
                                            {
                                                throw ex;
                                            }
                                            finally
                                            {
                                                OldImage.Dispose();
                                                NewImage.Dispose();
                                                g.Dispose();
                                            }
                                        }

                                    }//===========生成缩略图 End==============================
                                    mode.PicUrl = SavePath + "/" + SaveFile;
                                }
                            }
                            else
                            {
                                // sfileEx is the MIME subtype after the last "/", such as "png"
                                // for "image/png", and is used only in this message.
                                sErrMsg = "对不起！暂不支持你所上传的文件类型：" + sfileEx;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // Any failure while reading, resizing or saving the image is rethrown
                            // as a new exception that carries only the message text.
                            throw new System.Exception(ex.Message);
                        }
                        // Size and type errors show a message through alert.ShowAndBack; the model
                        // is still built afterwards with no PicUrl set.
                        if (!string.IsNullOrEmpty(sErrMsg))
                            alert.ShowAndBack(this.Page, sErrMsg);
                    }
                    else
                    {
                        mode.PicUrl = "";
                    }
                }
                else
                {
                    mode.PicUrl = "";
                }
                mode.Area = WebUtility.replaceStr(Request.Params["activityarea"]);

                DateTime timeDate = DateTime.Now;
                // TryParse sets the output to its default when parsing fails, so the result is
                // reset to the current time each time. Both activity times therefore fall back to
                // "now" independently.
                if (!DateTime.TryParse(Request.Params["activitytime"],out timeDate)) timeDate = DateTime.Now;
                mode.ActivityTime1 = timeDate;
                if (!DateTime.TryParse(Request.Params["activitytime1"], out timeDate)) timeDate = DateTime.Now;
                mode.ActivityTime2 = timeDate;
                // A target count that isNumeric rejects becomes 0 instead of throwing.
                mode.AimNum = WebUtility.isNumeric(Request.Params["activitynum"]) ? Convert.ToInt32(Request.Params["activitynum"]) : 0;
                // Both descriptions are stored HTML-encoded, so any page showing them must not
                // encode them again.
                mode.DescribeStr = Server.HtmlEncode( Request.Params["activityintro1"]);
                mode.ContentStr = Server.HtmlEncode(Request.Params["activityintro2"]);
                mode.CreateTime = DateTime.Now;
                mode.CreateIP = WebPublic.GetIP();
                mode.ActivityQq = "";
                mode.ActiviPers = 1;
                // This zero is a placeholder; CreateGroupBuy replaces BailScalar with the
                // product's deposit before saving.
                mode.BailScalar = 0;

                return mode;
            }
        }
        /// <summary>
        /// 发起原采用前台静态页面填写信息，提交form表单来完成信息添加。
        /// 现由前台模板的表单POST到本页处理生成
        /// </summary>
        void CreateGroupBuy()
        {
            int proid = 0;
            string proname = string.Empty;            
            proid = string.IsNullOrEmpty(HttpContext.Current.Request["proid"]) ? 0 : Convert.ToInt32(HttpContext.Current.Request["proid"]);
            proname = string.IsNullOrEmpty(HttpContext.Current.Request["pronmae"]) ? "" : HttpContext.Current.Request["proname"];

            int memid = Session["MemberID"] != null ? Convert.ToInt32(Session["MemberID"]) : 0;
            // A member ID of 0 triggers the login message, and the code below still runs with ID
            // 0.
            if(memid == 0)
            {
                alert.ShowAndBack(this.Page, "请先登陆");
            }

            PelneLor.BLL.PelneLor_GroupBuy1 bll = new PelneLor.BLL.PelneLor_GroupBuy1();

            PelneLor.BLL.Pro_intePurchase bllpro = new PelneLor.BLL.Pro_intePurchase();
            PelneLor.BLL.MemberInfo bllmember = new PelneLor.BLL.MemberInfo();

            List<PelneLor.Model.Pro_intePurchase> modelpro = bllpro.GetList("Pro_ID='" + proid + "'");
            float bailScalar = 0;
            // The deposit is taken only when exactly one product row matches; zero or several
            // matches leave the deposit at 0.
            if(modelpro.Count == 1)
            {
                bailScalar = Convert.ToSingle(modelpro[0].Pur_Deposit);
            }


            //客户的资金
            List<PelneLor.Model.MemberInfo> modelmember = bllmember.GetListByColumn("UID", memid);
            float fSurplusCapital = 0;
            // As with the product, the balance is read only when exactly one member row has this
            // UID; otherwise it stays 0.
            if (modelmember.Count == 1)
            {
                fSurplusCapital = Convert.ToSingle( modelmember[0].fSurplusCapital);
            }

            //保证金必须从客户表里面扣出来
            float fLastSurplusCapital = fSurplusCapital - bailScalar;
            // The remaining balance must stay above zero: a balance of 100 and a deposit of 30
            // leaves 70 and proceeds, but a balance equal to the deposit gives 0 and is refused.
            if (fLastSurplusCapital > 0)
            {
                //创建记录
                PelneLor.Model.PelneLor_GroupBuy1 mode = CreateMode();
                if (mode != null)
                {
                    mode.BailScalar = Convert.ToDecimal(bailScalar);
                    // The record is added before the balance is amended, and the two calls are
                    // separate, so a failure in Amend leaves the record in place without a
                    // deduction.
                    bll.Add(mode);
                    //扣除客户账户钱
                    bllmember.Amend(memid, "fSurplusCapital", fLastSurplusCapital);

                    alert.show("发起团购成功.");
                }
                else
                {
                    alert.show("发起团购失败。");
                }
            }
            else
            {
                alert.show("对不起,你的帐户余额不足以支付保证金.无法发起团购,请尽快充值.");
            }

        }
    }
}
