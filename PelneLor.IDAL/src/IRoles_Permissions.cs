/*
 * Declares Roles_Permissions storage, where Create and Delete act on one record while Add and Del
 * take a whole list; GetList filters by a where string plus an int type.
 */
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    public interface IRoles_Permissions
    {

        int Create(Roles_Permissions mr);
        int Add(List<Roles_Permissions> list);
        int Del(List<Roles_Permissions> list);
        int Delete(Roles_Permissions mr);
        List<Roles_Permissions> GetListByColumn(string columnName, object value);
        List<Roles_Permissions> GetAll();
        List<Roles_Permissions> GetList(string whereStr, int type);

    }
}
