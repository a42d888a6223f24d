/*
 * Routes channel calls to the data-access object from DataAccess.CreateVelvilixChannel and returns
 * its results unchanged. These cover navigation, add, listing, open/close, single read, delete,
 * output-directory check and update. Lookups take channel ids as strings, while DeleteChannel
 * takes an int, so callers convert as needed.
 */
using System.Collections.Generic;
using PelneLor.Model;

namespace PelneLor.BLL
{
    public class VelvilixChannel
    {
        /// <summary>
        /// Instance field built on construction and used by every method of this class.
        /// </summary>
        PelneLor.IDAL.IVelvilixChannel IDAL = PelneLor.DALFactory.DataAccess.CreateVelvilixChannel();

        #region
        /// <summary>
        /// 栏目导航
        /// </summary>
        public string ChannelNavigation(string _channelId)
        {
            return IDAL.ChannelNavigation(_channelId);
        }

        /// <summary>
        /// 添加栏目信息
        /// </summary>
        public int AddChannel(Velvilix_channel __info, string flag)
        {
            return IDAL.AddChannel(__info, flag);
        }

        /// <summary>
        /// 获取所有栏目信息
        /// </summary>
        /// <returns></returns>
        public IList<Velvilix_channel> GetAllChannelInfo()
        {
            return IDAL.GetAllChannelInfo();
        }

        /// <summary>
        ///关闭或开启栏目
        /// </summary>
        /// <param name="__chnName"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public int CloseOrOpenChannel(string __chnName, bool flag)
        {
            // Passes flag through as a bool; which value opens and which closes is decided by the
            // data layer.
            return IDAL.CloseOrOpenChannel(__chnName, flag);
        }

        /// <summary>
        /// 根据ID获取一条栏目信息
        /// </summary>
        /// <param name="_channelID"></param>
        /// <returns></returns>
        public  Velvilix_channel GetSingleChannelInfo(string _channelID)
        {
            return IDAL.GetSingleChannelInfo(_channelID);
        }

        /// <summary>
        /// 删除栏目
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns></returns>
        public int DeleteChannel(int id)
        {
            return IDAL.DeleteChannel(id);
        }

        /// <summary>
        /// 验证栏目 HTML 输出目录
        /// </summary>
        /// <param name="_dir">验证栏目</param>
        /// <returns></returns>
        public bool GetChannelDir(string _dir)
        {
            return IDAL.GetChannelDir(_dir);
        }

        /// <summary>
        /// 编辑栏目
        /// </summary>
        /// <returns></returns>
        public bool UpdateChannel(string _channelId, string isOpen, string des, string linkUrl, string indexTemp, string listTemp, string contentTemp)
        {
            // All seven arguments are strings, including isOpen, unlike the bool flag of
            // CloseOrOpenChannel. They are forwarded in this exact order, so the compiler will not
            // catch two swapped template names.
            return IDAL.UpdateChannel(_channelId, isOpen, des, linkUrl, indexTemp, listTemp, contentTemp);
        }

        #endregion
    }
}
