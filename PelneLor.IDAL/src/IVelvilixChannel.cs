/*
 * Declares the channel data layer as an abstract class whose members implementations override. It
 * covers channel add, update, delete, open/close and lookups, plus a navigation string and a
 * directory check.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// VelvilixChannel数据层接口（SQLServerDAL.VelvilixChannel实现）
    /// </summary>
    public abstract class IVelvilixChannel
    {
        public abstract string ChannelNavigation(string _channelId);
        public abstract int AddChannel(Velvilix_channel __info, string Flag);
        public abstract IList<Velvilix_channel> GetAllChannelInfo();
        public abstract int CloseOrOpenChannel(string channelName, bool flag);
        public abstract Velvilix_channel GetSingleChannelInfo(string _channelID);
        public abstract bool GetChannelDir(string _dir);
        /// <summary>
        /// Takes the open state and indexTemp, listTemp and contentTemp as strings and returns a
        /// bool. AddChannel, by contrast, takes a whole Velvilix_channel plus a Flag string.
        /// </summary>
        public abstract bool UpdateChannel(string _channelId, string isOpen, string des, string linkUrl, string indexTemp, string listTemp, string contentTemp);
        public abstract int DeleteChannel(int id);
    }
}
