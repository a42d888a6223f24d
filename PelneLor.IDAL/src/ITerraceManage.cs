/*
 * Declares TerraceManage storage with id-keyed delete and lookup, three paged reads (all rows, one
 * column value, or a where string) returning totals through out parameters, and two unpaged lists.
 */
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    public interface ITerraceManage
    {
        int Create(TerraceManage Proc);
        int Amend(TerraceManage Proc);
        int Delete(int id);
        List<TerraceManage> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        List<TerraceManage> GetListByColumn(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount);
       
        /// <summary>
        /// The where string is passed in as the filter, and paging works the same as in GetAll.
        /// </summary>
        List<TerraceManage> GetListwhere(string where,int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        TerraceManage GetId(int ID);
        //提现相关
        List<TerraceManage> GetAllPutout();
        List<TerraceManage> getPayOnLine();
    }
}
