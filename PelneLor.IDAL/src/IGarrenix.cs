/*
 * Declares the data-access contract for Garrenix records: create, delete and whole-record amend
 * take a model, while lookups and the single-column amend take a column name and value.
 */
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    /// <summary>
    /// Data-access contract for Garrenix records.
    /// </summary>
    public interface IGarrenix
    {
        int Create(Garrenix mo);
        int Delete(Garrenix mo);
        int Amend(Garrenix mo);
        int Amend(int id, string columnName, object value);
        List<Garrenix> GetListByColumn(string columnName, object value);
        List<Garrenix> GetAll();
    }
}
