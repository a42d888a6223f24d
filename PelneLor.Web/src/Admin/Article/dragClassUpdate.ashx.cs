/*
 * HTTP handler that updates one channel class from three request values: Class_ID, Parent_ID and
 * Channel_ID. All three must be non-empty. They are passed as strings to
 * VelvilixChannelClass.UpdateChannelClassSimple, and a one-character reply is written. A result of
 * 0 is reported as "1" and 2 as "2". Any other result, or a missing value, is reported as "0".
 */
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using PelneLor.DBUtility;
using PelneLor.Model;
using PelneLor.BLL;
using PelneLor.Common;
namespace PelneLor.Web.Admin.Article
{
    /// <summary>
    ///dragClassUpdate 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class dragClassUpdate : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/html";
            if (!string.IsNullOrEmpty(context.Request["Class_ID"]) && !string.IsNullOrEmpty(context.Request["Parent_ID"]) && !string.IsNullOrEmpty(context.Request["Channel_ID"]))
            {
                int iCode = Update_Class(context.Request["Class_ID"].ToString(), context.Request["Parent_ID"].ToString(), context.Request["Channel_ID"].ToString());
                if (iCode == 0)
                {
                    context.Response.Write("1");
                }
                else if (iCode == 2)
                {
                    context.Response.Write("2");
                }
                else
                {
                    context.Response.Write("0");
                }
            }
            else
            {
                context.Response.Write("0");
            }
        }

        /// <summary>
        /// 调用更新分类的方法
        /// </summary>
        /// <param name="Class_ID"></param>
        /// <param name="Parent_ID"></param>
        /// <param name="Channel_ID"></param>
        /// <returns></returns>
        public int Update_Class(string Class_ID, string Parent_ID, string Channel_ID)
        {
            VelvilixChannelClass channelClass = new VelvilixChannelClass();
            return channelClass.UpdateChannelClassSimple(Class_ID, Parent_ID, Channel_ID);
        }
        /// <summary>
        /// Returning false makes ASP.NET create a new handler instance for each request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
