/*
 * Registers an enterprise member on the first load. Page_Load reads the member ID from the session
 * and the chosen UserType, builds a ComMembers record from the posted fields through GetParams,
 * and creates it. It then updates that user's UserType and shows a success page. GetParams copies
 * the form values, saves the two uploaded images through UpFile, and builds the province path from
 * the selected region. UpFile saves a file under the memberImgFile folder with a time-stamped
 * random name and returns that name; it returns an empty string when the file is missing, too
 * large, of the wrong type or cannot be saved. Any exception while creating or updating ends the
 * handler with nothing shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using PelneLor.Common;
using System.Configuration;
using Shop.Web.UI;
using System.IO;

namespace PelneLor.Web.Shop
{
    /// <summary>
    /// 注册企业会员
    /// </summary>
    public partial class shopReg : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        PelneLor.BLL.ComMembers cmBll = new BLL.ComMembers();
        PelneLor.BLL.UserCommon ucBll = new BLL.UserCommon();
        BasePage bp = new BasePage();
        /// <summary>
        /// 页载入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // -1 is the default when the session holds no member, and likewise for the type
                // when UserType is not numeric.
                int userID = -1;
                if (Session["MemberID"] != null)
                { userID = Convert.ToInt32(Session["MemberID"]); }
                //注册选择的类型
                int userType = -1;
                if (WebUtility.isNumeric(Request.Params["UserType"]))
                {
                    userType = Convert.ToInt32(Request.Params["UserType"]);
                }
                try
                {
                    // The record is created first. The user's type changes only if creation
                    // succeeded, because an exception skips the rest of the block.
                    cmBll.Create(GetParams(userID));
                    Model.UserCommon model = ucBll.GetId(userID);
                    model.UserType = userType;
                    try
                    {
                        // PageRight runs only after Amend returns without error.
                        ucBll.Amend(model); bp.PageRight("会员注册成功!", "../Default.aspx");

                    }
                    catch
                    { }
                }
                catch
                { }
            }
        }
        /// <summary>
        /// 获取企业参数
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        private Model.ComMembers GetParams(int userID)
        {
            Model.ComMembers comMember = new Model.ComMembers();
            comMember.UID = userID;
            // Each text field is required: a missing form value is null, ToString then throws, the
            // caller's catch absorbs it, and nothing is created.
            comMember.ComName = Request.Params["enterpriseName"].ToString();
            comMember.CharterPic = UpFile("businessLicence");
            comMember.CorporationPic = UpFile("licence");
            // A non-numeric enterprise type is stored as -1.
            comMember.ComType = WebUtility.isNumeric(Request.Params["enterpriseType"]) ? Convert.ToInt32( Request.Params["enterpriseType"] ): -1;
            comMember.AdmissionNumber = Request.Params["license_key"].ToString();
            comMember.CertificateOrgan = Request.Params["liAuthority"].ToString();
            comMember.IDCard = Request.Params["identification_card"].ToString();
            comMember.TaxNo = Request.Params["tax_num"].ToString();
            comMember.ComAddress = Request.Params["company_address"].ToString();
            comMember.ComPost = Request.Params["zip"].ToString();
            comMember.ComPrincipal = Request.Params["principal"].ToString();
            comMember.ComTel = Request.Params["phone_mobile"].ToString();
            comMember.ComFax = Request.Params["faxes"].ToString();
            comMember.ComEmail = Request.Params["eMail"].ToString();
            comMember.ComWebsite = Request.Params["web_addr"].ToString();
            comMember.ComIntegral = 0;
            comMember.MoneyBalance = 0;
            comMember.ConsumeMoney = 0;
            int provinceId = -1; string strProvince = "";
            if (WebUtility.isNumeric(Request.Params["hid_addr"]))
            {
                provinceId = Convert.ToInt32(Request.Params["hid_addr"]);
            }
            PelneLor.BLL.Provinces provincesBll = new BLL.Provinces();
            // The first row whose Fid equals the selected region supplies ParentPath, and the
            // region ID is appended to it. Example: ParentPath "0,12" and region 35 give
            // "0,12,35". No match leaves Province empty.
            List<Model.Provinces> myList = provincesBll.GetListByColumn("Fid", provinceId);
            if (myList.Count > 0)
            {
                strProvince = myList[0].ParentPath + "," + provinceId;
            }
            comMember.Province = strProvince;

            return comMember;

        }
        /// <summary>
        /// 取与显示文件处理
        /// </summary>
        /// <param name="name">取文件标识名</param>
        /// <returns></returns>
        private string UpFile(string name)
        {
            string filename = "";
            HttpPostedFile fileload = System.Web.HttpContext.Current.Request.Files[name];
            StringBuilder reStr = new StringBuilder("");
            string[] 上载类型数组 = Request.Form[1].Split(new char[] { ',' });
            if (fileload != null)
            {
                // Size is counted in whole kilobytes by integer division. Example: 1,049,599 bytes
                // is 1024 KB and passes, while 1,049,600 bytes is 1025 KB and is rejected.
                int FileSize = fileload.ContentLength / 1024;//附件大小(Kb)
                if (FileSize > 1024)
                {
                    reStr.Append(Path.GetFileName(fileload.FileName) + "---不能大于1024k<br>");
                    return filename;
                }
                string fileExtension = Path.GetExtension(fileload.FileName).ToLower();
                // String.Split always returns at least one element, so the extension check applies
                // to every upload.
                if (上载类型数组 != null && 上载类型数组.Length > 0)
                {

                    // Only .jpg and .gif, compared in lower case, are accepted, so .jpeg and .png
                    // are rejected.
                    if (fileExtension != ".jpg" && fileExtension != ".gif")
                    {
                        reStr.Append(Path.GetFileName(fileload.FileName) + "---图片格式不对，只能是jpg或gif<br>");
                        return filename;
                    }
                }
                if (!(reStr.Length > 0))
                {
                    Random rd = new Random();


                    string strLocalName = "";
                    string str1 = "";
                    strLocalName = Path.GetFileName(fileload.FileName);
                    // The saved name is a yyMMddhhmmss timestamp, then a random number from 100 to
                    // 999,999,999, then the field name, then the original extension. Example:
                    // timestamp digits, then 48213, then licence, then .jpg.
                    string rdname = rd.Next(100, 1000000000).ToString() + name.ToString();
                    string saveFileName = System.DateTime.Now.ToString("yyMMddhhmmss") + rdname;
                    if (strLocalName.Length > 0)
                    {
                        str1 = Path.GetExtension(fileload.FileName);

                        string path = System.Configuration.ConfigurationSettings.AppSettings["memberImgFile"].ToString(); //上传文件目录

                        // The folder comes from the memberImgFile app setting, relative to the
                        // site root, and gets a trailing slash when it has none.
                        string savepath = Server.MapPath("~/") + (path.EndsWith("/") ? path : path + "/") + saveFileName + str1;
                        try
                        {
                            // filename is set only after a successful save, so a failed save
                            // leaves it empty and the record stores no picture for that field.
                            fileload.SaveAs(savepath);
                            filename = saveFileName + str1;

                        }
                        catch
                        { }

                    }
                }
            }
            return filename;
        }
    }
}
