/*
 * Declares an empty public class TWODomainName that has only a parameterless constructor and no
 * members.
 */
using PelneLor.Common;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using PelneLor.BLL;
using PelneLor.Model;
using System.Data.SqlClient;

  



namespace PelneLor
{
    /// <summary>
    /// TWODomainName 的摘要说明
    /// </summary>
    public class TWODomainName
    {
        public TWODomainName()
        {
        }
    }
}
