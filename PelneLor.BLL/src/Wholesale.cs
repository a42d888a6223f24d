using PelneLor.Model;
using System.Collections.Generic;

namespace PelneLor.BLL
{
   //储存批发商的写入
    public class Wholesale
    {
        /// <summary>
        /// Data-layer handle for wholesale records. No access modifier, so it is private.
        /// </summary>
        PelneLor.IDAL.IWholesale dac = PelneLor.DALFactory.DataAccess.CreateWholesale();
        /// <summary>
        /// 写入批发商产品
        /// </summary>
        public int Create(PelneLor.Model.Wholesale whol)
        {
            return dac.Create(whol);
        }
        /// <summary>
        /// 修改批发商产品
        /// </summary>
        /// <param name="whol"></param>
        /// <returns></returns>
        public int Amend(PelneLor.Model.Wholesale whol)
        {
            return dac.Amend(whol);
        }
        /// <summary>
        /// 删除批发商产品
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(int id)
        {
            return dac.Delete(id);
        }
        /// <summary>
        /// 查询所有
        /// </summary>
        /// <returns></returns>
        public List<PelneLor.Model.Wholesale> GetAll()
        {
            return dac.GetAll();
        }
        /// <summary>
        /// 查询指定ID
        /// </summary>
        public List<PelneLor.Model.Wholesale> GetById(int id)
        {
            return dac.GetById(id);
        }
    }
}
