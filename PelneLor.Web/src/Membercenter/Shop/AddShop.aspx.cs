/*
 * Creates a member's shop or edits the one they already own. On first load a numeric ID in the
 * query string switches to edit mode, where BindSTInfo fills the form from the stored shop and
 * puts its SID into Button1.CommandArgument; otherwise the category, shop type and rank lists are
 * bound with no selection. Button1_Click prepares the shop's folders under the configured
 * ShopRoot, stores uploaded sign and certification images, and builds the shop model. It then
 * either amends the shop whose SID came back through CommandArgument or, after checking the name
 * is unused, creates it and sets the member's UserType to 2.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PelneLor.Common;
using PelneLor.DBUtility;
using PelneLor.BLL;   

namespace PelneLor.Web.Membercenter.Shop
{
    public partial class AddShop : System.Web.UI.Page
    {
        PelneLor.BLL.PelneLor_Shop sBll = new PelneLor.BLL.PelneLor_Shop();
        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        protected void Page_Load(object sender, EventArgs e)
        {
            //判断是否登陆 
            if (Session["MemberID"] == null)
            {
                Response.Redirect("../index.aspx");
            }
            if (!Page.IsPostBack)
            { 
                // The ID value itself only selects edit mode. The shop loaded is the first one
                // whose UID is the session member, and a member with no shop is sent back to the
                // index page.
                if (WebUtility.isNumeric(Request.QueryString["ID"]))
                {
                    List<PelneLor.Model.PelneLor_Shop> sList = sBll .GetListByColumn("UID", Session["MemberID"]);
                    if (sList.Count > 0)
                    {
                        BindSTInfo(Convert.ToInt32(sList[0].SID));
                    }
                    else
                    {
                        Response.Redirect("../index.aspx", true); 
                    }
                }
                else
                { 
                    // A new shop passes -1 as the selected id and -1 as minDay, so the rank
                    // choices stay enabled.
                    BindDropDownList(DropDownList3, -1);
                    BindRadionList(RadioButtonList1,-1,-1);
                    BindDropDownList2(DropDownList2, -1);
                }
            }
        }

        /// <summary>
        ///绑定商铺基本信息 
        /// </summary>
        /// <param name="sid"></param>
        private void BindSTInfo(int sid)
        {
            List<PelneLor.Model.PelneLor_Shop> sList = sBll.GetListByColumn("sid", sid);
            if (sList.Count == 1)
            {
                // A shop whose EndDate has passed gets the renewal message pointing at
                // OpenShop.aspx.
                if (DateTime.Now.CompareTo(sList[0].EndDate) > 0)
                {
                    bp.PageRight("店铺时间已过期!<font color=\"red\">现在就去申请更多时间！</font></a></li>", "OpenShop.aspx"); 
                }
                Button1.Text = "修改";
                lbtilte.Text = "修改我的店铺";
                imgUrlHid1.Value = sList[0].ShopSign;
                imgUrlHid2.Value = sList[0].AttestationPic;
                // The SID rides in CommandArgument across the postback. GetID reads it back, and a
                // non-zero value is what makes Button1_Click update instead of create.
                Button1.CommandArgument = sid.ToString(); 
                // The shop name is also the folder name under ShopRoot, and it is not editable
                // once the shop exists.
                TextBox1.Enabled = false;
                TextBox1.Text = sList[0].ShopName;
                BindDropDownList2(DropDownList2, Convert.ToInt32(sList[0].ShopType)); 
                BindDropDownList(DropDownList3, Convert.ToInt32(sList[0].Categories));
                // State is kept in ViewState so Button1_Click can write the same value back on
                // save.
                ViewState["State"] = sList[0].State.ToString();
                TextBox4.Text = sList[0].ShopStyle.ToString();
                TextBox2.Text = sList[0].TWODomainName;
                if (sList[0].AreatID != string.Empty && sList[0].AreatID != null)
                {
                    // AreatID is a comma path of region ids ending with the chosen region. For
                    // "1,12,130" the last part, 130, is looked up for the address text and kept in
                    // ClassID.
                    string[] area = sList[0].AreatID.Split(',');
                    tbAddress.Text = fillArea(Convert.ToInt32(area[area.Length - 1]));
                    ClassID.Value = area[area.Length - 1];
                }
                int minDay = -1;
                // ShopState 1 makes BindRadionList disable every rank option, so the rank cannot
                // be changed.
                if (sList[0].ShopState == 1) { 
                    minDay=1;    
                } 
                BindRadionList(RadioButtonList1, Convert.ToInt32(sList[0].ShopRank),minDay);
                TextBox3.Text = sList[0].Discription;
                if (!string.IsNullOrEmpty(sList[0].ShopSign))
                {
                    Image1.Visible = true;
                    Image1.Width = Unit.Pixel(100);
                    Image1.ImageUrl = "../../" + sList[0].ShopSign;
                    Image1.AlternateText = "店标";
                    Image1.ToolTip = "店标";
                }
                // With a stored image, AttestationState 0 shows it beside the upload control and
                // state 1 shows it as passed with the upload hidden. Any other state hides the
                // image.
                if (!string.IsNullOrEmpty(sList[0].AttestationPic) && sList[0].AttestationState == 0)
                {
                    Image2.Visible = true;
                    Image2.Width = Unit.Pixel(100);
                    Image2.ImageUrl = "../../" + sList[0].AttestationPic;
                    Image2.AlternateText = "认证";
                    Image2.ToolTip = "认证图片";
                }
                else
                {
                    Image2.Visible = false;
                }
                if (sList[0].AttestationState ==1&&!string.IsNullOrEmpty(sList[0].AttestationPic))
                {
                    FileUpload2.Visible = false;
                    Image2.Visible = true;
                    Image2.Width = Unit.Pixel(100);
                    Image2.ImageUrl = "../../" + sList[0].AttestationPic;
                    Image2.AlternateText = "认证";
                    Image2.ToolTip = "认证图片";
                    Label1.Text = "已经通过认证！";
                }
            }
            else
            {
                // BindSTInfo expects exactly one shop with this SID; zero or several show the
                // not-found page.
                bp.PageError("该店铺不存在!<font color=\"red\">返回用户首页！</font></a></li>", "../MemberCenter.aspx");
            }
        }

        /// <summary>
        /// 将区域编号转换为汉字 
        /// </summary>
        /// <param name="id">区域编号</param>
        /// <returns>将区域编号转换为汉字</returns>
        protected string fillArea(int id)
        {
            PelneLor.BLL.Provinces pBll = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> pInfo = pBll.GetListByColumn("ID", id);
            if (pInfo.Count > 0)
            {
                return pInfo[0].Province_city.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// 绑定店铺等级 
        /// </summary>
        /// <param name="rBtnList">RadioButtonList</param>
        /// <param name="shopRank">店铺等级</param>
        private void BindRadionList(RadioButtonList rBtnList, int shopRank,int minDay)
        {
            // Items are cleared first so that rebinding does not duplicate options.
            rBtnList.Items.Clear(); ;
            PelneLor.BLL.PelneLor_ShopType pDao = new PelneLor.BLL.PelneLor_ShopType();
            List<PelneLor.Model.PelneLor_ShopType> pInfoList = pDao.GetListByColumn();
            ListItem listItem = null;
            foreach (PelneLor.Model.PelneLor_ShopType pInfo in pInfoList)
            {
                listItem = new ListItem();
                // The value joins rank id and rental days, e.g. "3,365". Button1_Click splits it
                // back into ShopRank and the number of days added to StartDate.
                listItem.Value = string.Format("{0},{1}", pInfo.STID, pInfo.ExpendDays);
                listItem.Text = string.Format("<font style='color:red;'>{0}</font> 租金：{1}元，经营商品数量为{2}个,空间大小{3}kb,可使用[{4}]天数", pInfo.STName, pInfo.STPrice, pInfo.ProCount, pInfo.ShopSpace, pInfo.ExpendDays);
                if (shopRank == pInfo.STID)
                {
                    listItem.Selected = true;                               
                }
                if (minDay == 1)
                {
                    listItem.Enabled = false;
                }
                rBtnList.Items.Add(listItem);
                listItem = null;
            }
        }

        /// <summary>
        /// 绑定店铺类型 
        /// </summary>
        /// <param name="ddl">DropDownList</param>
        /// <param name="TypeID">类别ID</param>
        private void BindDropDownList(DropDownList ddl, int TypeID)
        {
            List<PelneLor.Model.Pro_Categories> sortItems = ItemsSort();
            ListItem li = null;
            foreach (PelneLor.Model.Pro_Categories type in sortItems)
            {
                string Nstr = "";
                // One "|__" is added per level below the root: ProC_ParentPath "0,5,12" splits
                // into three parts and gives "|__|__".
                for (int i = 1; i < type.ProC_ParentPath.Split(',').Length; i++)
                {
                    Nstr += "|__";
                }
                li = new ListItem();
                li.Value = type.ProC_ID.ToString();
                li.Text = Nstr + type.ProC_CategroiesName;
                if (TypeID == type.ProC_ID)
                {
                    li.Selected = true;
                }
                ddl.Items.Add(li);
                li = null;
            }
        }

        private void BindDropDownList2(DropDownList ddl, int TypeID)
        { 
            List<PelneLor.Model.ShopCategory> sortItems = new BLL.ShopCategory().GetAll();
             ListItem li = null;
            foreach (PelneLor.Model.ShopCategory shopCategory in sortItems)
            { 
                li = new ListItem();
                li.Value = shopCategory.scID.ToString();
                li.Text = shopCategory.scName;
                if (TypeID == shopCategory.scID)
                {
                    li.Selected = true;
                }
                ddl.Items.Add(li);
                li = null;
            }
        }

        /// <summary>
        /// Orders categories depth-first, so the indented drop-down reads as a tree. Each root
        /// (ProC_CategroiesID 0) is followed at once by its children and their children. The
        /// capacity is only a starting size.
        /// </summary>
        List<PelneLor.Model.Pro_Categories> ItemsSort()
        {
            PelneLor.BLL.Pro_Categories proCate = new BLL.Pro_Categories();
            List<PelneLor.Model.Pro_Categories> CategList = proCate .GetAll();
            List<PelneLor.Model.Pro_Categories> newCategList = new List<PelneLor.Model.Pro_Categories>(CategList.Count + 5);
            foreach (PelneLor.Model.Pro_Categories itype in CategList)
            {
                if (itype.ProC_CategroiesID == 0)
                {
                    newCategList.Add(itype);
                    GetChildItems(ref newCategList, ref CategList, itype.ProC_ID);
                }
            }
            return newCategList;
        }

        /// <summary>
        /// Appends each child of parID and then, recursively, that child's own children before
        /// moving to the next sibling; siblings keep the order returned by GetAll.
        /// </summary>
        void GetChildItems(ref List<PelneLor.Model.Pro_Categories> newPcList, ref List<PelneLor.Model.Pro_Categories> oldPcList, int parID)
        {
            foreach (PelneLor.Model.Pro_Categories pc in oldPcList)
            {
                if (pc.ProC_CategroiesID == parID)
                {
                    newPcList.Add(pc);
                    GetChildItems(ref newPcList, ref oldPcList, pc.ProC_ID);
                }
            }
        }

        /// <summary>
        /// 提交信息 
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {  
           string root = System.Configuration.ConfigurationManager.AppSettings["ShopRoot"].ToString();   
           // A leading slash is added when missing, and the shop name is then appended with
           // exactly one separator, so "shops" and "/shops/" both give "/shops/abc" for the name
           // abc.
           root = root.StartsWith("/") ?  root: "/" + root; 
           string shopDir = TextBox1.Text.Trim();
           // The trimmed shop name becomes a folder name. A name made only of dots, such as "..",
           // or holding any character from Path.GetInvalidFileNameChars is refused before any
           // folder is created.
           if ((shopDir.Length > 0 && shopDir.Trim('.').Length == 0) || shopDir.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
           {
               alert.Show(this, "店铺名称包含非法字符");
               return;
           }
           root = root.EndsWith("/") ?  root + TextBox1.Text.Trim() : root + "/" + TextBox1.Text.Trim();
           // The web path is appended to the application's physical root from MapPath("~"). The
           // shop folder and its ShopSign and AttestationPic subfolders are created when missing,
           // on both create and update.
           string root2 = System.Web.HttpContext.Current.Server.MapPath("~") + root;
           if (!System.IO.Directory.Exists(root2))  System.IO.Directory.CreateDirectory(root2);
           string signPath = root2.EndsWith("/") ? root2 + "ShopSign" : root2 + "/ShopSign";
           string authenticationPath = root2.EndsWith("/") ? root2 + "AttestationPic" : root2 + "/AttestationPic";
           if (!System.IO.Directory.Exists(signPath))  System.IO.Directory.CreateDirectory(signPath);
           if (!System.IO.Directory.Exists(authenticationPath)) System.IO.Directory.CreateDirectory(authenticationPath);
           // 0 means a new shop; BindSTInfo sets CommandArgument for an existing one.
           int id = GetID((Button)sender);
           DateTime addTime = DateTime.Now;
           //上传图片
           string fileUrl1 = "", fileUrl2 = "";
           if (FileUpload1.HasFile)
           {
               // A new sign upload first deletes every file in the shop's ShopSign folder. The new
               // image itself is saved by UploadFile.UploadPicFile under the memberImgFile setting
               // with the imgFilePre prefix.
               string[] str = Directory.GetFileSystemEntries(signPath);
               foreach (string elem in str)
               {
                   if (File.Exists(elem)) File.Delete(elem);
               }
               string uploadDirectory = System.Configuration.ConfigurationSettings.AppSettings["memberImgFile"].ToString();
               string preFlg = System.Configuration.ConfigurationSettings.AppSettings["imgFilePre"].ToString();  
               fileUrl1 = UploadFile.UploadPicFile(FileUpload1, uploadDirectory, preFlg);
               // A result starting with "error" is a failure message. The text after "error:" is
               // shown and the save stops, by which time the folders were already prepared.
               if (fileUrl1.StartsWith("error"))
               {
                   alert.Show(this, fileUrl1.Replace("error:", ""));
                   return;
               }
           }
           // The certification upload follows the same steps with the AttestationPic folder.
           if (FileUpload2.HasFile)
            {
                string[] str = Directory.GetFileSystemEntries(authenticationPath);
                foreach (string elem in str)
                {
                    if (File.Exists(elem)) File.Delete(elem);
                }
                string uploadDirectory = System.Configuration.ConfigurationSettings.AppSettings["memberImgFile"].ToString();
                string preFlg = System.Configuration.ConfigurationSettings.AppSettings["imgFilePre"].ToString();   
                 fileUrl2 = UploadFile.UploadPicFile(FileUpload2, uploadDirectory, preFlg);
                if (fileUrl2.StartsWith("error"))
                {
                    alert.Show(this, fileUrl2.Replace("error:", ""));
                    return;
                }
           }
           string Address= tbAddress.Text.Trim(); 
           string AreatID="";
           if (ClassID.Value != string.Empty || ClassID.Value != null)
           {
               PelneLor.BLL.Provinces proBll = new PelneLor.BLL.Provinces();
               // The stored AreatID is the region's ParentPath plus the chosen id, the form
               // BindSTInfo later splits. For example, ParentPath "1,12" and ClassID 130 give
               // "1,12,130"; an unknown id leaves it empty.
               List<PelneLor.Model.Provinces> pInfo = proBll.GetListByColumn("ID", ClassID.Value);
               if (pInfo.Count > 0)
               {
                   AreatID = pInfo[0].ParentPath + "," + ClassID.Value;
               }
           }
           else
           {
               AreatID = string.Empty;
           }
            int day=0;
            int shopRank = 0;
            // With no rank chosen, or a value that does not split into two parts, rank and days
            // stay 0, so EndDate equals StartDate.
            string[] strs = RadioButtonList1.SelectedValue.Split(',');
            if (strs.Length == 2)
            {
                shopRank =WebUtility.isNumeric(strs[0])? Convert.ToInt32(strs[0]):0;
                day = WebUtility.isNumeric(strs[1])? Convert.ToInt32(strs[1]):0;
                
            }
            PelneLor.Model.PelneLor_Shop sInfo = new PelneLor.Model.PelneLor_Shop();
            sInfo.UID = Convert.ToInt32(Session["MemberID"]);//申请人UserId
            sInfo.ShopName = WebUtility.replaceStr(TextBox1.Text);
            sInfo.ShopType =WebUtility.isNumeric(DropDownList2.SelectedValue)?  Convert.ToInt32(DropDownList2.SelectedValue):0;
            sInfo.Categories =WebUtility.isNumeric(DropDownList3.SelectedValue)? Convert.ToInt32(DropDownList3.SelectedValue):0;    
            sInfo.ShopRank = shopRank;
            sInfo.Affiche = "";                                               //店铺公告
            sInfo.Discription = TextBox3.Text;
            sInfo.StartDate =addTime;
            sInfo.EndDate =Convert.ToDateTime(sInfo.StartDate).AddDays(day);
            sInfo.State = ViewState["State"]!=null? Convert.ToInt32(ViewState["State"]):0;
            // Without a new upload, the image paths that BindSTInfo loaded into the hidden fields
            // are kept.
            sInfo.ShopSign = !string.IsNullOrEmpty(fileUrl1) ? fileUrl1 : imgUrlHid1.Value; 
            sInfo.ShopStyle =WebUtility.isNumeric(TextBox4.Text)? Convert.ToInt32(TextBox4.Text):0;               //店铺风格
            sInfo.TWODomainName = TextBox2.Text;
            sInfo.AttestationPic = !string.IsNullOrEmpty(fileUrl2) ? fileUrl2 : imgUrlHid2.Value;
            sInfo.AttestationState = 0;
            sInfo.PrestigeRank = 0;                                     
            sInfo.VisitNo = 0;  
            sInfo.Attribute = "0,0,0,0,0,0";  
            sInfo.AddTime = DateTime.Now; 
            sInfo.UpDateTime = DateTime.Now;
            sInfo.ShopState = ViewState["CID"] != null ? Convert.ToInt32(ViewState["CID"]) : 0; 
            // ShopNum is the member id padded to six digits by GetUniqueID.
            sInfo.ShopNum = GetUniqueID(Convert.ToInt32(sInfo.UID));      
            sInfo.AreatID = AreatID;  
            if (id > 0)
            {
                try
                {  
                     sInfo.SID = id;
                    List<PelneLor.Model.PelneLor_Shop> oldList = sBll.GetListByColumn("sid", id);
                    if (oldList.Count == 1)
                    {
                        // An edit keeps the stored rental period and ShopState. AttestationState
                        // is kept too, unless a new certification image was uploaded, which sets
                        // it back to 0.
                        sInfo.StartDate = oldList[0].StartDate;
                        sInfo.EndDate = oldList[0].EndDate;
                        sInfo.ShopState = oldList[0].ShopState;
                        if (string.IsNullOrEmpty(fileUrl2)) sInfo.AttestationState = oldList[0].AttestationState;
                    }
                    // Any exception from the read, Amend or PageRight is caught and ignored, so
                    // the member then sees no message.
                    sBll.Amend(sInfo);
                    bp.PageRight("店铺信息已经更新!<font color=\"red\">现在就跳转到用户首页！</font></a></li>", "../index.aspx");
                }
                catch { } 
            }
            else
            {
                // The name check uses the same replaceStr form that is stored as ShopName.
                if (CheckShopName(WebUtility.replaceStr(TextBox1.Text.Trim()))) //判断店铺名称是否存在
                {
                    try
                    { 
                        if (sBll.Create(sInfo) > 0)
                        {
                            PelneLor.BLL.UserCommon memberBll = new PelneLor.BLL.UserCommon();
                            // Once Create returns a positive value, the member's UserType is set
                            // to 2.
                            memberBll.Amend(Convert.ToInt32(Session["MemberID"]),"UserType",2);//更改用户类型 
                            bp.PageRight("店铺创建成功!<font color=\"red\">现在就跳回用户首页！</font></a></li>", "../index.aspx");
                        }
                    }
                    catch
                    {   
                    }
                }
                else
                {
                    bp.PageError("该店铺已经存在!<font color=\"red\">返回重新填写店铺信息！</font></a></li>", "AddShop.aspx");
                }
            }
        }

        /// <summary>
        /// 解析ID
        /// </summary>
        /// <param name="btn">ID</param>
        /// <returns>解析后的ID</returns>
        private int GetID(Button btn)
        {
            int sid = 0;
            // A non-numeric or empty CommandArgument yields 0, which Button1_Click treats as a new
            // shop.
            if (WebUtility.isNumeric(btn.CommandArgument))
                sid = Convert.ToInt32(btn.CommandArgument);
            return sid;
        }

        /// <summary>  
        /// 判断店铺名称是否存在
        /// </summary>
        private bool CheckShopName(string shopName)
        {
            List<PelneLor.Model.PelneLor_Shop> sList = sBll.GetListByColumn("ShopName", shopName);
            if (sList.Count > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 判断店铺是否存在
        /// </summary>
        /// <param name="uid">用户ID</param>
        /// <returns>如果返回True则表示不存在</returns>
        private bool CheckUID(int uid)
        {
            // True means no shop has this UID.
            List<PelneLor.Model.PelneLor_Shop> sList = sBll.GetListByColumn("UID", uid);
            if (sList.Count > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>  
        /// 判断域名是否存在
        /// </summary>
        private bool CheckName(string name)
        {
            // True means no shop uses this TWODomainName value.
            List<PelneLor.Model.PelneLor_Shop> sList = sBll.GetListByColumn("TWODomainName", name);
            if (sList.Count > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 获取唯一值
        /// </summary>
        /// <param name="uid">用户ID</param>
        /// <returns>返回唯一值</returns>
        private string GetUniqueID(int uid)
        {
            int idLeng = uid.ToString().Length;
            string str = "";
            // Left-pads the id with zeros to six characters, so 42 gives "000042"; ids of six or
            // more digits are returned unchanged.
            for (int i = 0; i < 6 - idLeng; i++)
            {
                str += "0";
            }
            return str + uid.ToString();
        }
    }
}
