/*
 * Deletes a channel category: ProcessRequest checks the delete permission and validates the
 * Class_ID and action request values, then Delete_Class calls the business layer and redirects or
 * alerts according to the returned code.
 */
using System.Web;
using System.Web.Services;
using Shop.Web.UI;
using PelneLor.Common;

namespace PelneLor.Web.Admin.Article
{
    /// <summary>
    /// 删除频道分类
    /// </summary>
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [WebService(Namespace = "http://tempuri.org/")]
    public class Channel_Class_Del : IHttpHandler, System.Web.SessionState.IReadOnlySessionState
    {
        /// <summary>
        /// Assigned only when the permission check fails, to show the error page.
        /// </summary>
        private BasePage bp = null;

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/html";

            #region 是否有删除权限
            // Checks permission code 012002003 for the Delete right; on failure the error page
            // links back to the category manager with the same Class_ID.
            if (!PowerTree.PowerPass.isPass("012002003", PowerTree.PowerPanel.PowerType.Delete))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有删除分类的权限！", "Channel_Class_Manage.aspx?channelID=" + context.Request["Class_ID"]);
            }
            #endregion

            if (context.Request["Class_ID"] != "" && context.Request["action"] != "")
            {
                // Appending "ok" turns a null value into "ok", so a missing or fully filtered
                // Class_ID equals "ok" and is rejected; "12" becomes "12ok" and passes if
                // InputText leaves it unchanged.
                string classIdCheck = (context.Request["Class_ID"] + "ok").ToString();
                string actionCheck = (context.Request["action"] + "ok").ToString();
                if (WebUtility.InputText(classIdCheck, classIdCheck.Length) != "ok" && actionCheck == "delok")
                {
                    string classId = context.Request["Class_ID"].ToString();
                    Delete_Class(WebUtility.InputText(classId, classId.Length), context.Request["action"].ToString());
                }
            }
        }

        /// <summary>
        /// False, so ASP.NET never reuses an instance and the bp field is not shared between
        /// requests.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// 删除分类
        /// </summary>
        /// <param name="ClassId">分类编号</param>
        /// <param name="action">操作</param>
        public void Delete_Class(string ClassId, string action)
        {
            if (ClassId != "" && action == "del")
            {
                PelneLor.BLL.VelvilixChannelClass bll = new PelneLor.BLL.VelvilixChannelClass();
                // A result of 0 is treated as success and returns to the referring page; 1 is
                // reported as the category having child categories, and any other value as an
                // error.
                if (bll.DeleteChannelClass(ClassId) == 0)
                {
                    HttpContext.Current.Response.Redirect(HttpContext.Current.Request.UrlReferrer.ToString());
                }
                else if (bll.DeleteChannelClass(ClassId) == 1)
                {
                    alert.show("对不起！该分类下有子分类，不能删除，删除失败！");
                }
                else
                {
                    alert.show("出现异常！删除失败！");
                }
            }
        }
    }
}
