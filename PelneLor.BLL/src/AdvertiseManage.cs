/*
 * Exposes create, edit, delete and lookup of advertisement records by handing each call unchanged
 * to an IAdvertiseManage from the DataAccess factory and returning its result.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;

namespace PelneLor.BLL
{
    public class AdvertiseManage
    {
        /// <summary>
        /// The factory is called once for each instance, and nothing in this class reassigns the
        /// field afterwards.
        /// </summary>
        private IAdvertiseManage IPC = DataAccess.CreateAdvertiseManage();

        public int Create(PelneLor.Model.AdvertiseManage Proc)
        {
            return IPC.Create(Proc);
        }

        public int Amend(PelneLor.Model.AdvertiseManage Proc)
        {
            return IPC.Amend(Proc);
        }

        public int Delect(PelneLor.Model.AdvertiseManage Proc)
        {
            return IPC.Delete(Proc);
        }
        public List<PelneLor.Model.AdvertiseManage> GetAll()
        {
            return IPC.GetAll();
        }
        /// <summary>
        /// Returns a list even for one id, so callers must handle zero or several entries.
        /// </summary>
        public List<PelneLor.Model.AdvertiseManage> GetId(int id)
        {
            return IPC.GetId(id);
        }

    }
}
