/*
 * Looks up a custom label's content by name among labels whose colour belongs to the default
 * template scheme, and falls back to the name itself when the lookup throws.
 */
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.DBUtility;
using PelneLor.Model;
namespace PelneLor.TemplateAction
{
    /// <summary>
    /// 自定义数据类
    /// </summary>
    public class CustomData
    {
       /// <summary>
        /// 获取自定义标签内容
       /// </summary>
       /// <param name="_cusLabel"></param>
       /// <returns></returns>
        public static string GetCusLabelVal(string _cusLabel)
        {
            
            // A null or empty name never reaches the database and yields an empty string.
            if (!string.IsNullOrEmpty(_cusLabel))
            {
                try
                {
                    // Without ORDER BY, when several labels match, the query does not define which
                    // row's content is returned.
                    return (string)SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, "select top 1  CusLabel_Content from YX_CusLabels where CusLabel_Colour in (Select CusLabel_Colour from YX_TemplateProgramme where TP_IsDefault=1) and CusLabel_Name=@CusLabel_Name", new SqlParameter[] { new SqlParameter("@CusLabel_Name", _cusLabel) });
                }
                catch
                {
                    // Any exception, including a failed cast of the scalar result, returns the
                    // label name unchanged.
                    return _cusLabel;
                }
            }
            else
            { 
                      return "";
            }
        }
    }
}
