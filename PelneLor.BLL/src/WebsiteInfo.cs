/*
 * Forwards WebsiteInfo records to an IWebsiteInfo from the DataAccess factory and returns each
 * result unchanged.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;
namespace PelneLor.BLL
{
   public class WebsiteInfo
    {
        /// <summary>
        /// Instance field: the factory is called once per object.
        /// </summary>
        private IWebsiteInfo IPC = DataAccess.CreateWebsiteInfo();
        public int Create(PelneLor.Model.WebsiteInfo Proc)
        {
            return IPC.Create(Proc);
        }

        public int Amend(PelneLor.Model.WebsiteInfo Proc)
        {
            return IPC.Amend(Proc);
        }

        public int Delect(PelneLor.Model.WebsiteInfo Proc)
        {
            return IPC.Delete(Proc);
        }
        public List<PelneLor.Model.WebsiteInfo> GetAll()
        {
            return IPC.GetAll();
        }
        public List<PelneLor.Model.WebsiteInfo> GetId(int id)
        {
            // Returns a list even for a single id, so callers must handle zero or several entries.
            return IPC.GetId(id);
        }

        public PelneLor.Model.WebsiteInfo GetModel()
        {
            // Takes no argument; the data layer decides which record comes back.
            return IPC.GetModel();
        }
    }
}
