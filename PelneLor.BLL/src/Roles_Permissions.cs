/*
 * Forwards role-permission links to an IRoles_Permissions from the DataAccess factory. Changes can
 * be made one record at a time or for a whole list. Reads come unfiltered, filtered by one column,
 * or filtered by a condition string plus an int type.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;

namespace PelneLor.BLL
{
    public class Roles_Permissions
    {
        /// <summary>
        /// Instance field: the factory is called once per object, and nothing here reassigns it.
        /// </summary>
        private IRoles_Permissions CO = DataAccess.CreateRoles_Permissions();

        public int Create(PelneLor.Model.Roles_Permissions mr)
        {
            return CO.Create(mr);
        }

        /// <summary>
        /// Passes the whole list in one call; the returned int comes from the data layer.
        /// </summary>
        public int Add(List<PelneLor.Model.Roles_Permissions> list)
        {
            return CO.Add(list);
        }

        public int Del(List<PelneLor.Model.Roles_Permissions> list)
        {
            return CO.Del(list);
        }

        /// <summary>
        /// Named Delect, but it forwards to IRoles_Permissions.Delete for one record.
        /// </summary>
        public int Delect(PelneLor.Model.Roles_Permissions mr)
        {
            return CO.Delete(mr);
        }
        /// <summary>
        /// 获取所有数据
        /// </summary>
        public List<PelneLor.Model.Roles_Permissions> GetAll()
        {
            return CO.GetAll();
        }
        /// <summary>
        /// 根据列的条件获取数据
        /// </summary>
        public List<PelneLor.Model.Roles_Permissions> GetListByColumn(string columnName, object value)
        {
            return CO.GetListByColumn(columnName, value);
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        public List<PelneLor.Model.Roles_Permissions> GetList(string whereStr, int type)
        {
            // The condition string and type code go through unchanged.
            return CO.GetList(whereStr, type);
        }
    }
}
