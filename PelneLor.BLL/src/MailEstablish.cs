/*
 * Forwards create, amend, delete and list reads for MailEstablish records to the data-access
 * object from DataAccess.CreateMailEstablish. All results are returned unchanged.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.BLL
{
	/// <summary>
	/// MailEstablish
	/// </summary>
	public class MailEstablish
	{
        PelneLor.IDAL.IMailEstablish IPC = PelneLor.DALFactory.DataAccess.CreateMailEstablish();
        public MailEstablish()
		{}
		#region  ExtensionMethod
       

        public int Create(PelneLor.Model.MailEstablish Proc)
        {
            return IPC.Create(Proc);
        }

        public int Amend(PelneLor.Model.MailEstablish Proc)
        {
            return IPC.Amend(Proc);
        }

        public int Delect(PelneLor.Model.MailEstablish Proc)
        {
            return IPC.Delete(Proc);
        }

        /// <summary>
        /// 获取数据MailEstablish
        /// </summary>
        /// <returns>List</returns>
        public List<PelneLor.Model.MailEstablish> GetAll()
        {
          return IPC.GetAll();
        }

        /// <summary>
        /// Returns a list rather than one record, so callers must handle zero or several entries
        /// for the id themselves.
        /// </summary>
        public List<PelneLor.Model.MailEstablish> GetId(int id)
        {
            return IPC.GetId(id);
        }

		#endregion  ExtensionMethod
	}
}
