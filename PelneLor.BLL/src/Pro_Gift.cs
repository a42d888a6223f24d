/*
 * Forwards Pro_Gift operations to one data-access object from the factory, with no added logic.
 * Writes take a whole model, and GetId returns a list rather than a single model.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.BLL
{ 	
	#region IProGiftAdd
    /// PelneLor.IDAL.IProGiftAdd
	
	public class Pro_Gift
	{
        /// <summary>
        /// Created once per instance by the field initializer.
        /// </summary>
        private PelneLor.IDAL.IProGiftAdd IGA = PelneLor.DALFactory.DataAccess.CreateProGiftAdd();

        /// <summary>
        /// 创建产品赠送。成功返回。1 不成功返回 0
        /// </summary>
        public int Create(PelneLor.Model.Pro_Gift Proc)
        {
            return IGA.Create(Proc);
        }
        /// <summary>
        /// 修改产品赠送。成功返回。1 不成功返回 0
        /// </summary>
        public int Amend(PelneLor.Model.Pro_Gift Proc)
        {
            return IGA.Amend(Proc);
        }
        /// <summary>
        /// 彻底删除产品赠送。成功返回:1,  不成功返回0
        /// </summary>
        public int Delect(PelneLor.Model.Pro_Gift Proc)
        {
            // Deletion needs the full model, because this class has no form that takes only an id.
            return IGA.Delete(Proc);
        }
        /// <summary>
        /// 查询所有产品赠送
        /// </summary>
        public List<PelneLor.Model.Pro_Gift> GetAll()
        {
            return IGA.GetAll();
        }
        /// <summary>
        /// 查询指定ID下的产品赠送
        /// </summary>
        public List<PelneLor.Model.Pro_Gift> GetId(int id)
        {
            return IGA.GetId(id);
        }
	}
	#endregion
}
