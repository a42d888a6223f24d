/*
 * Business-layer pass-through for province records, forwarding reads, creates, several update
 * forms, delete and value lookups to a factory-created data-access object. The GetListByColumn and
 * Amend overloads differ only in parameter types, so the compiler's overload choice decides which
 * data-layer method runs.
 */
using System.Data;
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;

namespace PelneLor.BLL
{
    public class Provinces
    {
        private IProvinces IP = DataAccess.CreateProvinces();

        /// <summary>
        /// Hands back the data layer's IDataReader without reading or disposing it, so closing it
        /// is left to the caller.
        /// </summary>
        public IDataReader GetajaxsProvinceList(string ParentId)
        {
            return IP.GetajaxsProvinceList(ParentId);
        }

        /// <summary>
        /// 获取对象属性列表
        /// </summary>
        /// <returns></returns>
        public List<PelneLor.Model.Provinces> GetListByColumn(string columnName, object value)
        {
            return IP.GetListByColumn(columnName, value);
        }

        /// <summary>
        /// 首页显示的查询条件
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<PelneLor.Model.Provinces> GetListByColumn(string condition)
        {
            return IP.GetListByColumn(condition);
        }

        /// <summary>
        /// 首页显示的查询条件
        /// </summary>
        /// <param name="top"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<PelneLor.Model.Provinces> GetListByColumn(int top, string condition)
        {
            // Chosen when the first argument is an int, e.g. GetListByColumn(10, cond);
            // GetListByColumn("name", x) goes to the column-and-value overload instead.
            return IP.GetListByColumn(top, condition);
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="mo">model</param>
        /// <returns>受影响行数</returns>
        public int Create(PelneLor.Model.Provinces mo)
        {
            return IP.Create(mo);
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="mo">model</param>
        /// <returns>受影响行数</returns>
        public int Amend(PelneLor.Model.Provinces mo)
        {
            return IP.Amend(mo);
        }
        /// <summary>
        /// 更新某一条数据的值
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        /// <returns>返回受影响行数</returns>
        public int Amend(int id, string columnName, object value)
        {
            return IP.Amend(id, columnName, value);
        }
        /// <summary>
        /// 按条件修改返回受影响记录条数
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public int Amend(string condition, string columnName, object value)
        {
            // Amend(5, "col", v) resolves to the id overload above, while Amend("ID=5", "col", v)
            // lands here and passes the string as a condition, so the type of the first argument
            // picks the path.
            return IP.Amend(condition, columnName, value);
        }
        public int Delete(PelneLor.Model.Provinces mo)
        {
            return IP.Delete(mo);
        }

        /// <summary>
        /// 当bll层调用本方法初始化参数时，将按经，纬，级别，态度将参数初始化
        /// </summary>
        public int GetValue(string dataType, PelneLor.Model.Provinces model)
        {
            return IP.GetValue(dataType, model);
        }

        /// <summary>
        /// 更新某个省下辖市个数
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public int Amend(int ID)
        {
            // Unlike the other Amend overloads, it takes no column or value, so the per-ID update
            // it performs is decided entirely by the data layer.
            return IP.Amend(ID);
        }
    }
}
