/*
 * Forwards create, amend, delete and read calls for Promotion records to the data-access object
 * from DataAccess.CreatePromotion. Its results are returned unchanged.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.BLL
{
    public class Promotion
    {
        /// <summary>
        /// Created on each construction, so every Promotion instance holds its own data-access
        /// object.
        /// </summary>
        PelneLor.IDAL.IPromotion dac = PelneLor.DALFactory.DataAccess.CreatePromotion();
        public Promotion() { }


        /// <summary>
        /// 创建方法
        /// </summary>
        public int Create(PelneLor.Model.Promotion prom)
        {
            return dac.Create(prom);
        }

        /// <summary>
        /// 修改方法
        /// </summary>
        public int Amend(PelneLor.Model.Promotion prom)
        {
            return dac.Amend(prom);
        }

        /// <summary>
        /// 移除方法
        /// </summary>
        public int Delete(int id)
        {
            return dac.Delete(id);
        }

        /// <summary>
        /// 查询全部
        /// </summary>
        /// <returns></returns>
        public List<PelneLor.Model.Promotion> GetAll()
        {
            return dac.GetAll();
        }

        /// <summary>
        /// 通过id查询集合
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<PelneLor.Model.Promotion> GetById(int id)
        {
            // Returns a list for a single id, so callers must handle an empty list or more than
            // one entry.
            return dac.GetById(id);
        }


    }
}
