/*
 * Registers a user from request parameters in one step. On first load it looks up userName. If no
 * user has that name, getUCModel builds the record and Create stores it. The returned number goes
 * into session as MemberID along with the name, and a success page leads to the member center. An
 * existing name shows an error page that leads back to this form.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.Web.Shop
{
    public class simpleReg : System.Web.UI.Page
    {
        protected HtmlForm form1;
        PelneLor.BLL.UserCommon ucBll = new PelneLor.BLL.UserCommon();
        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                string userName = Request.Params["userName"];
                List<PelneLor.Model.UserCommon> list = ucBll.GetListByColumn("UserName", userName);
                if (list.Count <= 0)
                {
                    try
                    {
                        // Any exception from building or creating the record ends in the empty
                        // catch, which leaves the session unchanged and writes no result page.
                        int num = ucBll.Create(getUCModel(userName));
                        Session["MemberID"] = num;
                        Session["MemberName"] = userName;
                        bp.PageRight(userName + "创建成功！", "../Membercenter/index.aspx");
                    }
                    catch
                    {
                    }
                }
                else
                {
                    bp.PageError(userName + "已经存在！","../Shop/simpleReg.aspx");
                }

            }
        }
        #endregion

        #region 插入t_UserCommon实体
        /// <summary>
        /// 插入t_UserCommon实体
        /// </summary>
        /// <returns></returns>
        private PelneLor.Model.UserCommon getUCModel(string userName)
        {
            PelneLor.Model.UserCommon uc = new PelneLor.Model.UserCommon();
            uc.UserName = userName;
            // The password is stored as the MD5 hex hash that HashPasswordForStoringInConfigFile
            // makes from rePwd.
            uc.PassWord = FormsAuthentication.HashPasswordForStoringInConfigFile(Request.Params["rePwd"], "MD5");
            // ques and uEmail are read with ToString, so a missing one throws and ends in the
            // catch of Page_Load.
            uc.UQuestion = Request.Params["ques"].ToString();
            // Only the answer goes through WebUtility.replaceStr.
            uc.USolution = WebUtility.replaceStr(Request.Params["uAnswer"]);
            uc.UEmail = Request.Params["uEmail"].ToString();
            uc.UserType = 0;
            uc.UState = 0;
            uc.UCeateDate = DateTime.Now;
            uc.UUpdate = DateTime.Now;
            return uc;
        }
        #endregion
    }
}
