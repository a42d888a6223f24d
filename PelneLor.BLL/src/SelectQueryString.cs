/*
 * Wraps one data-access object and exposes a single call that passes two strings through and
 * returns that object's DataTable.
 */
using System.Data;

namespace PelneLor.BLL
{ 	
	#region ISelectQueryString
    /// PelneLor.IDAL.ISelectQueryString
	
	public class SelectQueryString
	{
        private PelneLor.IDAL.ISelectQueryString dac = PelneLor.DALFactory.DataAccess.CreateSelectQueryString();

        public DataTable GetRecord(string Eyes, string XmlName)
        {
            return dac.GetRecord(Eyes, XmlName);
        }
	}
	#endregion
}
