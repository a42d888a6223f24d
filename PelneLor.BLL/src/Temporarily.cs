/*
 * Forwards operations on Temporarily records to a shared ITemporarily from the DataAccess factory.
 * Reads filter by one or two column-name and value pairs.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;

namespace PelneLor.BLL
{
    public class Temporarily
    {
        /// <summary>
        /// The field is static, so the factory is called once for the type and every Temporarily
        /// instance uses the same object.
        /// </summary>
        private static readonly PelneLor.IDAL.ITemporarily dal = DataAccess.CreateTemporarily();
        /// <summary>
        /// 增加方法
        /// </summary>
        public int Add(PelneLor.Model.Temporarily model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 删除方法
        /// </summary>
        public int Delete(PelneLor.Model.Temporarily model, bool bl)
        {
            // The bool is passed through unchanged along with the model, and the data layer
            // decides its effect.
            return dal.Delete(model, bl);
        }

        /// <summary>
        /// 按条件获取数据
        /// </summary>
        public List<PelneLor.Model.Temporarily> GetList(string colName, object colValue)
        {
            return dal.GetList(colName, colValue);
        }
        /// <summary>
        /// 更新
        /// </summary>
        public int Update(PelneLor.Model.Temporarily model)
        {
            return dal.Update(model);

        }

        /// <summary>
        /// Four arguments select this two-pair overload, while two select the single-pair one
        /// above.
        /// </summary>
        public List<PelneLor.Model.Temporarily> GetList(string colName1, object colValue1, string colName2, object colValue2)
        {
            return dal.GetList(colName1, colValue1, colName2, colValue2);
        }
    }
}
