using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;


namespace PelneLor.BLL
{
    /// <summary>
    /// 类ImportProFromExcel的摘要说明
    /// </summary>
    public class ImportProFromExcel
    {
        /// <summary>
        /// The import data access is created once for each instance through the factory.
        /// </summary>
        private IImportProFromExcel dal = DataAccess.CreateImportProFromExcel();

        /// <summary>
        /// 添加一行记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(global::ImportProFromExcel model)
        {
            // The model type is the global ImportProFromExcel, not this class of the same name.
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一行记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Update(global::ImportProFromExcel model)
        {
            return dal.Update(model);
        }


        /// <summary>
        /// 批量添加记录数据
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public int AddList(List<global::ImportProFromExcel> list)
        {
            // Saves a whole batch in one call; how a partly failed batch is handled is up to the
            // data layer.
            return dal.AddList(list);
        }
    }
}
