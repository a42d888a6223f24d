/*
 * Declares Pro_Auction data access: model-based writes, list reads by ID or of all rows, and a
 * paged DataTable read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// Pro_Auction数据层接口（SQLServerDAL.Pro_Auction实现）
    /// </summary>
    public interface IProAuction
    {
        int Create(PelneLor.Model.Pro_Auction Proc);
        int Delete(PelneLor.Model.Pro_Auction Proc);
        int Amend(PelneLor.Model.Pro_Auction Proc);
        List<PelneLor.Model.Pro_Auction> GetId(int yx_ID);
        List<PelneLor.Model.Pro_Auction> GetAll();
        /// <summary>
        /// Takes a where string and an Order string. Total rows and pages come back through the out
        /// parameters.
        /// </summary>
        DataTable GetPages(String whereStr,int PageIndex, int PageSize, out int RecordCount, out int PageCount,string Order);
    }
}
