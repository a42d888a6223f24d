/*
 * Creates or updates a member's shop from an admin form. Page_Load checks the add-shop permission
 * and, on first load, fills the main-category list in tree order, the shop-type radio list and the
 * shop-category list. Button1_Click creates the shop's folders under the configured shop root,
 * named by the entered shop name and kept inside that root, and replaces any uploaded sign and
 * certification images. It then derives the area path, shop type and validity days. Finally it
 * amends the shop whose id is in the button's CommandArgument, or creates a new one after a
 * duplicate-name check and marks the member's user type.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Shop.Web.UI;
using PelneLor.Common;
using PelneLor.Model;
using PelneLor.BLL;
using System.IO;
using PelneLor.DBUtility;

namespace PelneLor.Web.Admin.Shop
{
    /// <summary>
    /// 作用：添加、修改店铺信息//管理员进行操作
    /// </summary>
    public partial class AddShop : System.Web.UI.Page
    {
        private PelneLor.BLL.PelneLor_Shop sBll = new PelneLor.BLL.PelneLor_Shop();
        BasePage bp = new BasePage();
        protected void Page_Load(object sender, EventArgs e)
        {

            // Without the add-shop permission, an error message is shown pointing back to the
            // admin index.
            if (!PowerTree.PowerPass.isPass("014003002",PowerTree.PowerPanel.PowerType.Add))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有添加店铺的权限！","../index.aspx");

            }
            if (!IsPostBack)
            {
                // -1 is passed as the id to preselect, and for the radio list also as minDay,
                // which keeps every item enabled because only a minDay of 1 disables them.
                BindDropDownList(DropDownList3, -1);//加载商城类型
                BindRadionList(RadioButtonList1, -1, -1);//加载店铺类别
                BindDropDownList2(DropDownList2, -1);//加载店铺分类
            
            }
        }
        /// <summary>
        /// 加载店铺单选按钮
        /// </summary>
        /// <param name="rBtnList"></param>
        /// <param name="shopRank">单选按钮赋值</param>
        /// <param name="minDay">默认有效时间</param>
        private void BindRadionList(RadioButtonList rBtnList, int shopRank, int minDay)
        {
            rBtnList.Items.Clear();
            PelneLor.BLL.PelneLor_ShopType bll = new PelneLor.BLL.PelneLor_ShopType();
            List<PelneLor.Model.PelneLor_ShopType> arrStype = bll.GetListByColumn();
            ListItem li = null;
            foreach (PelneLor.Model.PelneLor_ShopType Stype in arrStype)
            {
                li = new ListItem();
                // Each value packs the type id and its valid days as "id,days", which
                // Button1_Click splits apart again; type 3 lasting 365 days gives "3,365".
                li.Value = string.Format("{0},{1}", Stype.STID, Stype.ExpendDays);
                li.Text = string.Format("<font style='color:red;'>{0}</font> 租金：{1}元，经营商品数量为{2}个,空间大小{3}kb,可使用[{4}]天数", Stype.STName, Stype.STPrice, Stype.ProCount, Stype.ShopSpace, Stype.ExpendDays);
                if (shopRank == Stype.STID)
                {
                    li.Selected = true;
                }
                // A minDay of 1 disables every item in the list.
                if (minDay == 1)
                {
                    li.Enabled = false;
                }
                rBtnList.Items.Add(li);
                li = null;
            }

        }
        /// <summary>
        /// 加载店铺主营商品分类列表
        /// </summary>
        /// <param name="ddl"></param>
        /// <param name="TypeID"></param>
        private void BindDropDownList(DropDownList ddl, int TypeID)
        {
            // Uses the ItemsSort order so each child category follows its parent.
            List<PelneLor.Model.Pro_Categories> arrPc = ItemsSort();
            ListItem li = null;
            foreach (PelneLor.Model.Pro_Categories PC in arrPc)
            {
                string blank = "";
                // Adds one "|__" per parent-path entry beyond the first; a path with three entries
                // gives "|__|__".
                for (int i = 1; i < PC.ProC_ParentPath.Split(',').Length; i++)
                {
                    blank += "|__";
                }

                li = new ListItem();
                li.Value = PC.ProC_ID.ToString();
                li.Text = blank + PC.ProC_CategroiesName;
                if (TypeID == PC.ProC_ID)
                {
                    li.Selected = true;
                }

                ddl.Items.Add(li);
                li = null;
            }

        }
        /// <summary>
        /// 加载店铺分类列表
        /// </summary>
        /// <param name="ddl"></param>
        /// <param name="TypeID"></param>
        private void BindDropDownList2(DropDownList ddl, int TypeID)
        {
            PelneLor.BLL.ShopCategory scBll = new PelneLor.BLL.ShopCategory();
            List<PelneLor.Model.ShopCategory> arrSC = scBll.GetAll();
            ListItem li = null;
            foreach (PelneLor.Model.ShopCategory sc in arrSC)
            {
                li = new ListItem();
                li.Value = sc.scID.ToString();
                li.Text = sc.scName;
                if (TypeID == sc.scID)
                {
                    li.Selected = true;
                }
                ddl.Items.Add(li);
                li = null;

            }
        }

        /// <summary>
        /// 对数据进行排序
        /// </summary>
        /// <returns></returns>
        private List<PelneLor.Model.Pro_Categories> ItemsSort()
        {
            // Depth-first ordering: each top-level category (ProC_CategroiesID 0) is followed by
            // its descendants through GetChildItems. A category whose parent chain never reaches a
            // top-level one does not appear in the result.
            PelneLor.BLL.Pro_Categories bll = new PelneLor.BLL.Pro_Categories();
            List<PelneLor.Model.Pro_Categories> arrPC = bll.GetAll();
            List<PelneLor.Model.Pro_Categories> arrPcNew = new List<PelneLor.Model.Pro_Categories>(arrPC.Count + 5);
            foreach (PelneLor.Model.Pro_Categories pc in arrPC)
            {
                if (pc.ProC_CategroiesID == 0)
                {
                    arrPcNew.Add(pc);
                    GetChildItems(ref arrPcNew, ref arrPC, pc.ProC_ID);
                }
            }
            return arrPcNew;
        }

        private void GetChildItems(ref List<PelneLor.Model.Pro_Categories> newPcList, ref List<PelneLor.Model.Pro_Categories> oldPcList, int parID)
        {
            // Recurses into each child before moving on to its next sibling, which produces the
            // depth-first order. Neither ref list is reassigned here.
            foreach (PelneLor.Model.Pro_Categories pc in oldPcList)
            {
                if (pc.ProC_CategroiesID == parID)
                {
                    newPcList.Add(pc);
                    GetChildItems(ref newPcList, ref oldPcList, pc.ProC_ID);
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            //取得附件上传根路径(主虚拟目录及下面的子目录)
            string sfilePath = System.Configuration.ConfigurationManager.AppSettings["ShopRoot"].ToString();
            //店铺图片
            sfilePath = sfilePath.StartsWith("/") ? sfilePath : "/" + sfilePath;
            // The resolved shop root, used below to check that the shop's own folder stays inside
            // it.
            string shopRootPath = Path.GetFullPath(HttpContext.Current.Server.MapPath("~") + sfilePath);
            //用户名==目录   
            sfilePath = sfilePath.EndsWith("/") ? sfilePath + TextBox1.Text.Trim() : sfilePath + "/" + TextBox1.Text.Trim();
            //店铺虚拟目录
            string filePath = HttpContext.Current.Server.MapPath("~") + sfilePath;
            // Rejects a name whose resolved path leaves the shop root, for example one containing
            // "..". In that case nothing is created or saved.
            if (!IsInsideFolder(Path.GetFullPath(filePath), shopRootPath))
            {
                alert.Show(this, "店铺名称无效！");
                return;
            }
            //申请用户注册目录如果不存在，系统自动创建
            if (!Directory.Exists(filePath)) Directory.CreateDirectory(filePath);
            //检测该用户名文件夹下是否存在文件夹ShopSign或者 AttestationPic
            string userName1 = filePath.EndsWith("/") ? filePath + "ShopSign" : filePath + "/ShopSign";
            string userName2 = filePath.EndsWith("/") ? filePath + "AttestationPic" : filePath + "/AttestationPic";
            if (!Directory.Exists(userName1)) Directory.CreateDirectory(userName1);
            if (!Directory.Exists(userName2)) Directory.CreateDirectory(userName2);

            // A missing or non-numeric CommandArgument gives 0, which selects creating a shop
            // rather than amending one.
            int ID = GetID((Button)sender);
            DateTime nowTime = DateTime.Now;
            //清空文件夹
            string uploadOneUrl = "";
            string uploadTwoUrl = "";
            if (FileUpload1.HasFile)
            {

                // Files in the sign folder are deleted before a new sign is uploaded; subfolders
                // are left alone.
                string[] files = Directory.GetFileSystemEntries(userName1);
                foreach (string file in files)
                {
                    if (File.Exists(file))
                        File.Delete(file);
                }
                //保存在这个文件夹下==判断图片格式大小
                string cfilePath = System.Configuration.ConfigurationSettings.AppSettings["memberImgFile"].ToString();
                string cfileType = System.Configuration.ConfigurationSettings.AppSettings["imgFilePre"].ToString();
                // UploadPicFile signals failure with a result starting with "error". The text
                // after "error:" is shown and nothing is saved.
                uploadOneUrl = UploadFile.UploadPicFile(FileUpload1, cfilePath, cfileType);
                if (uploadOneUrl.StartsWith("error"))
                {
                    alert.Show(this, uploadOneUrl.Replace("error:", ""));
                    return;
                }
            }
            //上传图片
            if (FileUpload2.HasFile)
            {

                // Same clearing and upload steps for the certification image folder.
                string[] files1 = Directory.GetFileSystemEntries(userName2);
                foreach (string file in files1)
                {
                    if (File.Exists(file))
                        File.Delete(file);
                }
                //保存在这个文件夹下==判断图片格式大小
                string cfilePath = System.Configuration.ConfigurationSettings.AppSettings["memberImgFile"].ToString();
                string cfileType = System.Configuration.ConfigurationSettings.AppSettings["imgFilePre"].ToString();
                uploadTwoUrl = UploadFile.UploadPicFile(FileUpload2, cfilePath, cfileType);
                if (uploadTwoUrl.StartsWith("error"))
                {
                    alert.Show(this, uploadTwoUrl.Replace("error:", ""));
                    return;
                }
            }
            string address = tbAddress.Text.Trim();
            string classArrPath = "";
            //取得省市区的路线值
            if (ClassID.Value != string.Empty || ClassID.Value != null)
            {
                // The area path is the matching province's parent path with the chosen id
                // appended; it stays empty when no record matches.
                PelneLor.BLL.Provinces pr = new PelneLor.BLL.Provinces();
                List<PelneLor.Model.Provinces> arrPr = pr.GetListByColumn("ID", ClassID.Value);
                if (arrPr.Count > 0)
                {
                    // For example, parent path "1,5" and id 23 give "1,5,23".
                    classArrPath = arrPr[0].ParentPath + "," + ClassID.Value;
                }
            }
            else
                classArrPath = string.Empty;

            int ShopState = 0; //店铺等级
            int minut = 0; //有效时间

            // Splits the radio value built in BindRadionList into type id and valid days. A value
            // with other than two parts, or with non-numeric parts, leaves them at 0.
            string selectedStr = RadioButtonList1.SelectedValue;
            string[] selectedArr = selectedStr.Split(',');

            if (selectedArr.Length == 2)
            {
                ShopState = WebUtility.isNumeric(selectedArr[0]) ? Convert.ToInt32(selectedArr[0]) : 0;
                minut = WebUtility.isNumeric(selectedArr[1]) ? Convert.ToInt32(selectedArr[1]) : 0;
            }

          
            PelneLor.Model.PelneLor_Shop shopModel = new PelneLor.Model.PelneLor_Shop();
            shopModel.UID = SelectMembers1.UID;
            shopModel.ShopName = WebUtility.replaceStr(TextBox1.Text);
            shopModel.ShopType = WebUtility.isNumeric(DropDownList2.SelectedValue) ? Convert.ToInt32(DropDownList2.SelectedValue) : 0;
            shopModel.Categories = WebUtility.isNumeric(DropDownList3.SelectedValue) ? Convert.ToInt32(DropDownList3.SelectedValue) : 0;
            shopModel.ShopRank = ShopState;//店铺等级（1铜，2银，3金)
            shopModel.Affiche = "";
            shopModel.Discription = TextBox3.Text;
            shopModel.StartDate = nowTime;
            // The end date is the start plus the valid days; with 0 days it equals the start.
            shopModel.EndDate = Convert.ToDateTime(shopModel.StartDate).AddDays(minut);
            shopModel.State = 0;//店铺状态(0未审核 1已审核)
            // A URL already in the hidden field takes precedence over a freshly uploaded image.
            shopModel.ShopSign = string.IsNullOrEmpty(imgUrlHid1.Value) ? uploadOneUrl : imgUrlHid1.Value;
            shopModel.ShopStyle = WebUtility.isNumeric(TextBox4.Text) ? Convert.ToInt32(TextBox4.Text) : 0;
            shopModel.TWODomainName = TextBox2.Text;
            shopModel.AttestationPic = string.IsNullOrEmpty(imgUrlHid2.Value) ? uploadTwoUrl : imgUrlHid2.Value;
            shopModel.AttestationState = 0; //认证状态（0,1待审核，2审核失败，3审核成功）
            shopModel.PrestigeRank = 0;
            shopModel.VisitNo = 0;
            shopModel.Attribute = "0,0,0,0,0,0"; //店铺属性 （Elite,IsShop,IsAcitve,IsPass,isPeopleTais，IsInvested)
            shopModel.AddTime = DateTime.Now;
            shopModel.UpDateTime = DateTime.Now;
            shopModel.ShopState = 0; //店铺关闭
            // ShopNum is the member's UID left-padded with zeros by GetUniqueID.
            shopModel.ShopNum = GetUniqueID(Convert.ToInt32(shopModel.UID));
            shopModel.AreatID = classArrPath;
            // An id above zero amends that shop; otherwise a new shop is created.
            if (ID > 0)//修改
            {
                try
                {
                    shopModel.SID = ID;
                    sBll.Amend(shopModel);
                    bp.PageRight("店铺信息已经更新!<font color=\"red\">现在就跳转到用户首页！</font></a></li>", "MemberCenter.aspx");
                }
                catch
                {
                    alert.Show(this, "店铺信息更新失败，请稍后重试！");
                }
            }
            else     
            {
                // A new shop is created only when no existing shop has this name. The name is
                // trimmed and passed through replaceStr before the check.
                if (CheckShopName(WebUtility.replaceStr(TextBox1.Text.Trim())))  ///判断是否重名
                {
                    try
                    {
                        // A positive result from Create counts as success, after which the
                        // member's UserType is set to 2.
                        if (sBll.Create(shopModel) > 0)
                        {
                            //将表中的UserType修改成==2 为商家
                            PelneLor.BLL.UserCommon uc = new PelneLor.BLL.UserCommon();
                            uc.Amend(SelectMembers1.UID, "UserType", 2);
                            bp.PageRight("店铺创建成功!<font color=\"red\">现在就跳回用户首页！</font></a></li>", "ShopManager.aspx");
                        }
                    }
                    catch 
                    { 
                        alert.Show(this, "店铺创建失败或用户类型更新失败，请检查后重试！");
                    }
                    
                    
                }
                else
                {
                    bp.PageError("该店铺已经存在!<font color=\"red\">返回重新填写店铺信息！</font></a></li>", "AddShop.aspx");
                }

            }
        }
        /// <summary>
        /// 获得编号由6个数字组成
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        private string GetUniqueID(int uid)
        {          
            // Pads with zeros to six characters, so 42 gives "000042". Ids of six or more digits
            // are returned unpadded.
            int  length = uid.ToString().Length; 
            string zeroStr = "";
            for (int i = 0; i < (6-length);i++ )
            {
                zeroStr += "0";
            }
            return zeroStr + uid.ToString();
        }
        private static bool IsInsideFolder(string path, string baseFolder)
        {
            // A separator is appended to the base so that a sibling folder such as "root2" does
            // not pass as inside "root". The match ignores case.
            string root = baseFolder.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return path.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        private int GetID(Button btn)
        {
            int ID = 0;
            if (WebUtility.isNumeric(btn.CommandArgument))
                ID = Convert.ToInt32(btn.CommandArgument);
            return ID;
        }
        /// <summary>
        /// 判断该店铺名是否已经申请
        /// </summary>
        /// <param name="shopName"></param>
        /// <returns></returns>
        private bool CheckShopName(string shopName)
        {
            // Returns true when no shop already has this name.
            List<PelneLor.Model.PelneLor_Shop> arrShopName = sBll.GetListByColumn("ShopName",shopName);
            if (arrShopName.Count>0)
            {
                return false;
            }
            else
                return true;
        }
        /// <summary>
        /// 判断该域名是否已经申请
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool CheckName(string name)
        {            
            // Same check against the second-level domain name column; returns true when that name
            // is not yet in use.
            List<PelneLor.Model.PelneLor_Shop> arrShopName = sBll.GetListByColumn("TWODomainName",name);
            if (arrShopName.Count > 0)
            {
                return false;
            }
            else
                return true;
        }
    }
}
