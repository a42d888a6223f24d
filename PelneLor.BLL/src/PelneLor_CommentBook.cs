using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.BLL
{
    /// <summary>
    /// Forwards comment-option operations to the data layer; it adds no logic of its own.
    /// </summary>
    public class PelneLor_CommentBook
    {
        PelneLor.IDAL.IYXShop_CommentBook ICB = PelneLor.DALFactory.DataAccess.CreatePelneLor_CommentBook();

        /// <summary>
        /// 增加数据
        /// </summary>
        /// <param name="cb"></param>
        /// <returns></returns>
        public int Create(PelneLor.Model.PelneLor_CommentBook cb)
        {
            return ICB.Create(cb);
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="cb"></param>
        /// <returns></returns>
        public int Amend(PelneLor.Model.PelneLor_CommentBook cb)
        {
            return ICB.Amend(cb);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="cb"></param>
        /// <returns></returns>
        public int Delete(PelneLor.Model.PelneLor_CommentBook cb)
        {
            return ICB.Delete(cb);
        }

        /// <summary>
        /// 更具ID提取栏目信息
        /// </summary>
        /// <param name="CF_ID"></param>
        /// <returns></returns>
        public System.Collections.Generic.List<PelneLor.Model.PelneLor_CommentBook> GetModel(int CF_ID)
        {
            return ICB.GetModel(CF_ID);
        }

        /// <summary>
        /// 提取评论选项
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.List<PelneLor.Model.PelneLor_CommentBook> GetAll()
        {
            return ICB.GetAll();
        }

        /// <summary>
        /// 根据栏目编号提取栏目记录
        /// </summary>
        /// <param name="classID"></param>
        /// <returns></returns>
        public System.Collections.Generic.List<PelneLor.Model.PelneLor_CommentBook> GetModelByClssID(string classID)
        {
            return ICB.GetModelByClssID(classID);
        }
    }
}
