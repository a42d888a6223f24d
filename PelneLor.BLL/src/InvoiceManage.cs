/*
 * Business-layer pass-through for invoice management records, forwarding create, update, delete
 * and list lookups to a factory-created data-access object.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;

namespace PelneLor.BLL
{
    public class InvoiceManage
    {
        private readonly IInvoiceManage IPC = DataAccess.CreateInvoiceManage();

        public int Create(PelneLor.Model.InvoiceManage Proc)
        {
            return IPC.Create(Proc);
        }

        public int Amend(PelneLor.Model.InvoiceManage Proc)
        {
            return IPC.Amend(Proc);
        }

        public int Delect(PelneLor.Model.InvoiceManage Proc)
        {
            return IPC.Delete(Proc);
        }

        public List<PelneLor.Model.InvoiceManage> GetAll()
        {
            return IPC.GetAll();
        }

        /// <summary>
        /// Callers get a list rather than one record, even though a single id is passed.
        /// </summary>
        public List<PelneLor.Model.InvoiceManage> GetId(int id)
        {
            return IPC.GetId(id);
        }
    }
}
