/*
 * Business-layer pass-through for short message records, with many narrow variants of update,
 * delete and list queries. Each variant forwards to the data-access method of the matching name on
 * one factory-created object. No argument is checked or combined here, so every int and string
 * filter is interpreted only by the data layer.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;
namespace PelneLor.BLL
{
    /// <summary>
    /// Shortnews 的摘要说明
    /// </summary>
    public class Shortnews
    {
        /// <summary>
        /// Not readonly; created per instance by CreateShortnews.
        /// </summary>
        private IShortnews IPC = DataAccess.CreateShortnews();
        public int Create(PelneLor.Model.Shortnews Proc)
        {
            return IPC.Create(Proc);
        }
        public int Amend(PelneLor.Model.Shortnews Proc)
        {
            return IPC.Amend(Proc);
        }
        /// <summary>
        /// Amenddel and Amendred take the whole model like Amend but call separate data-layer
        /// methods, so the update each performs is decided there.
        /// </summary>
        public int Amenddel(PelneLor.Model.Shortnews Proc)
        {
            return IPC.Amenddel(Proc);
        }
        public int Amendred(PelneLor.Model.Shortnews Proc)
        {
            return IPC.Amendred(Proc);
        }
        public int Delect(PelneLor.Model.Shortnews Proc)
        {
            return IPC.Delete(Proc);
        }
        public int Delectid(PelneLor.Model.Shortnews Proc)
        {
            return IPC.Deleteid(Proc);
        }
        /// <summary>
        /// Delectt, Delectst, Delectqt, Delecty and Delectall take no arguments, so the rows they
        /// affect are chosen entirely by the matching data-layer method.
        /// </summary>
        public int Delectt()
        {
            return IPC.Deletet();
        }
        public int Delectst()
        {
            return IPC.Deletest();
        }
        public int Delectqt()
        {
            return IPC.Deleteqt();
        }
        public int Delecty()
        {
            return IPC.Deletey();
        }
        public int Delectall()
        {
            return IPC.Deleteall();
        }
        public List<PelneLor.Model.Shortnews> GetAll(int zid, int yhid)
        {
            return IPC.GetAll(zid, yhid);
        }
        /// <summary>
        /// The gl variants take only yhid, while their counterparts also take zid; each forwards to
        /// the data-layer method of the same name.
        /// </summary>
        public List<PelneLor.Model.Shortnews> GetAllgl(int yhid)
        {
            return IPC.GetAllgl(yhid);
        }
        public List<PelneLor.Model.Shortnews> GetId(int id)
        {
            return IPC.GetId(id);
        }
        public List<PelneLor.Model.Shortnews> GetAlltj(int zid,int yhid, string bt)
        {
            return IPC.GetAlltj(zid,yhid, bt);
        }
        public List<PelneLor.Model.Shortnews> GetAlllr(int zid,int yhid, string lr)
        {
            return IPC.GetAlllr(zid,yhid, lr);
        }
        public List<PelneLor.Model.Shortnews> GetAlltjgl(int yhid, string bt)
        {
            return IPC.GetAlltjgl(yhid, bt);
        }
        public List<PelneLor.Model.Shortnews> GetAlllrgl(int yhid, string lr)
        {
            return IPC.GetAlllrgl(yhid, lr);
        }

        /// <summary>
        /// 通过两个条件获取站内信列表（条件都不能为空）
        /// </summary>
        /// <param name="columnName">第一个条件字段名</param>
        /// <param name="value">第一个条件字段的值</param>
        /// <param name="columnName1">第二个条件字段名</param>
        /// <param name="value1">第二个条件字段的值</param>
        /// <returns>站内信列表</returns>
        public List<PelneLor.Model.Shortnews> GetListByColumns(string columnName, object value, string columnName1, object value1)
        {
            return IPC.GetListByColumns(columnName, value, columnName1, value1);
        }
    }
}
