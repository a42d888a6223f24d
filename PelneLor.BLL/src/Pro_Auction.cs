/*
 * Forwards Pro_Auction operations to one data-access object from the factory, without adding
 * checks. Delect and Delete both take a model and call the same data-layer Delete, so either name
 * gives the same result. GetPages returns one page as a DataTable, with totals through out
 * parameters.
 */
using System.Data;
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.BLL
{ 	
	#region IProAuction
	 
	//PelneLor.IDAL.IProAuction
	
	public class Pro_Auction
	{
        /// <summary>
        /// The factory is called once per instance, at construction.
        /// </summary>
        private PelneLor.IDAL.IProAuction IPC = PelneLor.DALFactory.DataAccess.CreateProAuction();
        //非查询
        /// <summary>
        /// 创建拍卖订单。成功返回。1 不成功返回 0
        /// </summary>
        public int Create(PelneLor.Model.Pro_Auction Proc)
        {
            return IPC.Create(Proc);
        }
        /// <summary>
        /// 修改拍卖订单。成功返回。1 不成功返回 0
        /// </summary>
        public int Amend(PelneLor.Model.Pro_Auction Proc)
        {
            return IPC.Amend(Proc);
        }
        /// <summary>
        /// 彻底删除拍卖订单。成功返回:1,  不成功返回0
        /// </summary>
        public int Delect(PelneLor.Model.Pro_Auction Proc)
        {
            return IPC.Delete(Proc);
        }
        //查询
        /// <summary>
        /// 查询所有拍卖订单
        /// </summary>
        public List<PelneLor.Model.Pro_Auction> GetAll()
        {
            return IPC.GetAll();
        }
        /// <summary>
        /// 查询指定ID下的拍卖订单
        /// </summary>
        public List<PelneLor.Model.Pro_Auction> GetId(int id)
        {
            return IPC.GetId(id);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        public int Delete(PelneLor.Model.Pro_Auction Proc)
        {
            return IPC.Delete(Proc);
        }
        #region GetPages
        public DataTable GetPages(string whereStr, int PageIndex, int PageSize, out int RecordCount, out int PageCount, string Order)
        {
            // whereStr and Order are raw strings passed on unchanged. whereStr comes before the
            // paging arguments, and Order comes last.
            return IPC.GetPages(whereStr, PageIndex, PageSize, out RecordCount, out PageCount, Order);
        }
        #endregion
	}
	#endregion
}
