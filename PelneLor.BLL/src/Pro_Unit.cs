/*
 * Business-layer pass-through for product units, forwarding create, update, delete and list
 * queries to a factory-created data-access object and returning its results unchanged.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;
namespace PelneLor.BLL
{
    /// <summary>
    /// Pro_Unit 的摘要说明
    /// </summary>
    public class Pro_Unit
    {
        /// <summary>
        /// Typed as IProUnitAdd and created per instance by CreateProUnitAdd; every method here
        /// uses it.
        /// </summary>
        private IProUnitAdd IPC = DataAccess.CreateProUnitAdd();
        public int Create(PelneLor.Model.Pro_Unit Proc)
        {
            return IPC.Create(Proc);
        }
        public int Amend(PelneLor.Model.Pro_Unit Proc)
        {
            return IPC.Amend(Proc);
        }
        /// <summary>
        /// 产品单位
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public List<PelneLor.Model.Pro_Unit> GetListByColumn(string columnName, object value)
        {
            return IPC.GetListByColumn(columnName, value);
        }
        public int Delect(PelneLor.Model.Pro_Unit Proc)
        {
            return IPC.Delete(Proc);
        }
        public List<PelneLor.Model.Pro_Unit> GetAll()
        {
            return IPC.GetAll();
        }
        /// <summary>
        /// Looks up by one id yet returns a list, as the data layer defines.
        /// </summary>
        public List<PelneLor.Model.Pro_Unit> GetId(int id)
        {
            return IPC.GetId(id);
        }

    }
}
