/*
 * Gives callers create, amend, delete and lookup operations for DiagramEstablish records. Each
 * call goes, arguments unchanged, to a data-access object made by
 * DataAccess.CreateDiagramEstablish. Every method returns exactly what that object returns, so
 * counts, lists and empty results all come from the data layer.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.BLL
{
	/// <summary>
	/// DiagramEstablish
	/// </summary>
	public class DiagramEstablish
	{
        /// <summary>
        /// An instance field initializer runs on each construction, so every new DiagramEstablish
        /// gets its own data-access object from the factory.
        /// </summary>
        PelneLor.IDAL.IDiagramEstablish IPC = PelneLor.DALFactory.DataAccess.CreateDiagramEstablish();
        public DiagramEstablish()
		{}
		#region  ExtensionMethod

        public int Create(PelneLor.Model.DiagramEstablish Proc)
		{
            return IPC.Create(Proc);
		}

        public int Amend(PelneLor.Model.DiagramEstablish Proc)
		{
            return IPC.Amend(Proc);
		}

        /// <summary>
        /// 获取全部轮播图片(后台-商品管理)
        /// </summary>
        /// <returns>DiagramEstablish</returns>
        public List<PelneLor.Model.DiagramEstablish> GetAll()
        {
            return IPC.GetAll();
        }

        /// <summary>
        /// 获取轮播图片
        /// </summary>
        /// <param name="id">制图序号</param>
        /// <returns>DiagramEstablish</returns>
        public List<PelneLor.Model.DiagramEstablish> GetId(int id)
        {
            return IPC.GetId(id);
        }

        /// <summary>
        /// 获取一条数据实体
        /// </summary>
        /// <returns>DiagramEstablish</returns>
        public PelneLor.Model.DiagramEstablish GetModel()
        {
            return IPC.GetModel();
        }

        public int Delete(PelneLor.Model.DiagramEstablish Proc)
        {
            return IPC.Delete(Proc);
        }
		#endregion  ExtensionMethod
	}
}
