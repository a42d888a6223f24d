/*
 * Declares Role storage with model-based writes, a column-and-value lookup, and two parameterless
 * list reads, GetAll and GetAlllist.
 */
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    public interface IRole
    {

        int Create(Role mr);
        int Amend(Role mr);
        int Delete(Role mr);
        List<Role> GetListByColumn(string columnName, object value);
        List<Role> GetAll();
        List<Role> GetAlllist();

    }
}
