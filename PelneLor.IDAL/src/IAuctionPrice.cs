/*
 * Contract for AuctionPrice records with model-based and id-based writes and a single read by id.
 * List reads are paged and return their totals through two out parameters, and Statistic returns a
 * DataTable for a column and value.
 */
using System.Collections.Generic;
using System.Data;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// AuctionPrice数据层接口（SQLServerDAL.AuctionPrice实现）
    /// </summary>
    public interface IAuctionPrice
    {
        int Create(Model.AuctionPrice ap);
        int Delete(int id);
        int Amend(Model.AuctionPrice ap);
        int Amend(int uID, string columnName, object value);
        Model.AuctionPrice GetId(int uID);
        List<Model.AuctionPrice> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        List<Model.AuctionPrice> GetListByColumn(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount);
        DataTable Statistic(string columnName, object value);
    }
}
