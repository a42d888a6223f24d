/*
 * Declares one query returning a DataTable for two string arguments.
 */
using System.Data;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    public interface ISelectQueryString
    {
        System.Data.DataTable GetRecord(string Eyes, string XmlName);

    }
}
