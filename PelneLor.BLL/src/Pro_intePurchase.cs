/*
 * Forwards Pro_intePurchase operations to one data-access object from the factory, and adds no
 * checks. Writes take a whole model. Reads return model lists, and PelneLor_IsIntePurchase returns
 * a string for a product id string.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.BLL
{ 	
	#region IProintePurchase
    /// PelneLor.IDAL.IProintePurchase
	
	public class Pro_intePurchase
	{
        /// <summary>
        /// The factory is called once per instance, when the field initializer runs.
        /// </summary>
        private PelneLor.IDAL.IProintePurchase IPC = PelneLor.DALFactory.DataAccess.CreateProintePurchase();

        //非查询
        /// <summary>
        /// 创建积分换购。成功返回。1 不成功返回 0
        /// </summary>
        public int Create(PelneLor.Model.Pro_intePurchase Proc)
        {
            return IPC.Create(Proc);
        }
        /// <summary>
        /// 修改积分换购。成功返回。1 不成功返回 0
        /// </summary>
        public int Amend(PelneLor.Model.Pro_intePurchase Proc)
        {
            return IPC.Amend(Proc);
        }
        /// <summary>
        /// 彻底删除积分换购。成功返回:1,  不成功返回0
        /// </summary>
        public int Delect(PelneLor.Model.Pro_intePurchase Proc)
        {
            return IPC.Delete(Proc);
        }
        //查询
        /// <summary>
        /// 查询所有积分换购
        /// </summary>
        public List<PelneLor.Model.Pro_intePurchase> GetAll()
        {
            return IPC.GetAll();
        }
        /// <summary>
        /// 查询指定ID下的积分换购
        /// </summary>
        public List<PelneLor.Model.Pro_intePurchase> GetId(int id)
        {
            return IPC.GetId(id);
        }
        /// <summary>
        /// 查询产品是否为积分换购
        /// </summary>
        /// <param name="Pro_ID"></param>
        public string PelneLor_IsIntePurchase(string Pro_ID)
        {
            // Pro_ID is a string here, and the answer is a string passed back exactly as the data
            // layer gives it.
            return IPC.PelneLor_IsIntePurchase(Pro_ID);
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public List<PelneLor.Model.Pro_intePurchase> GetList(string strWhere)
        {
            // strWhere is raw condition text, passed on unchanged.
            return IPC.GetList(strWhere);
        }
	}
	#endregion
}
