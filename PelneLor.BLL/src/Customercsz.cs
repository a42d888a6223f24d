/*
 * Forwards Customercsz create, change, delete and query calls to the data-access object from the
 * factory, and adds no checks. GetId returns a list rather than a single model, so callers get a
 * collection even for one id.
 */
using System.Collections.Generic;
using PelneLor.Model;
using PelneLor.IDAL;
using PelneLor.DALFactory;
namespace PelneLor.BLL
{
    #region ICustomercsz
    /// PelneLor.IDAL.ICustomercsz

    public class Customercsz
    {
        /// <summary>
        /// The factory is called once per instance, when the field initializer runs.
        /// </summary>
        private PelneLor.IDAL.ICustomercsz IPC = PelneLor.DALFactory.DataAccess.CreateCustomercsz();
        /// <summary>
        /// 创建。成功返回。1 不成功返回 0
        /// </summary>
        public int Create(PelneLor.Model.Customercsz Proc)
        {
            return IPC.Create(Proc);
        }
        /// <summary>
        /// 修改。成功返回。1 不成功返回 0
        /// </summary>
        public int Amend(PelneLor.Model.Customercsz Proc)
        {
            return IPC.Amend(Proc);
        }
        /// <summary>
        /// 彻底删除。成功返回:1,  不成功返回0
        /// </summary>
        public int Delect(PelneLor.Model.Customercsz Proc)
        {
            return IPC.Delete(Proc);
        }

        /// <summary>
        /// 查询指定ID下的记录
        /// </summary>
        public List<PelneLor.Model.Customercsz> GetId(int id)
        {
            return IPC.GetId(id);
        }
        /// <summary>
        /// 查找当前日期
        /// </summary>
        /// <returns></returns>
        public List<PelneLor.Model.Customercsz> Getwt(string wone, string wtwo, string hdone, string hdtwo)
        {
            // The four strings are passed on in the same order, and this method does not read or
            // parse them itself.
            return IPC.Getwt(wone, wtwo, hdone, hdtwo);
        }
        public List<PelneLor.Model.Customercsz> GetAll()
        {
            return IPC.GetAll();
        }
    }
    #endregion
}
