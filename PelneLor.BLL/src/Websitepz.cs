/*
 * Forwards WebsitePz records to an IWebsitepz from the DataAccess factory and returns each result
 * unchanged. The model type is WebsitePz with a capital P, while this class is Websitepz.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;

namespace PelneLor.BLL
{
    public class Websitepz
    {
        private IWebsitepz IPC = DataAccess.CreateWebsitepz();

        public int Create(WebsitePz Proc)
        {
            return IPC.Create(Proc);
        }

        public int Amend(WebsitePz Proc)
        {
            return IPC.Amend(Proc);
        }

        public int Delect(WebsitePz Proc)
        {
            return IPC.Delete(Proc);
        }
        public List<WebsitePz> GetAll()
        {
            return IPC.GetAll();
        }
        public List<WebsitePz> GetId(int id)
        {
            // Returns a list for one id, so callers must handle zero or several entries.
            return IPC.GetId(id);
        }
    }
}
