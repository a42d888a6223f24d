/*
 * Declares channel-class data access as an abstract class to be overridden. Unlike the other
 * data-layer contracts here, it exposes ADO.NET SqlDataReader objects and binds a Web Forms
 * DropDownList directly, so callers depend on SQL Server client and ASP.NET types.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// VelvilixChannelClass数据层接口（SQLServerDAL.VelvilixChannelClass实现）
    /// </summary>
    public abstract class IVelvilixChannelClass
    {
        public abstract int AddChannelClass(string __chnClassName,int __classParentID,string __ClassDes,int _classChannel);
        public abstract System.Data.DataSet SelectChannelClass(string _channelID);
        /// <summary>
        /// Two overloads share the name SelectChannelClass: a string channel ID yields a DataSet,
        /// while int parent and channel IDs yield a SqlDataReader that the caller should close when
        /// done.
        /// </summary>
        public abstract System.Data.SqlClient.SqlDataReader SelectChannelClass(int _parentID, int _channelID);
        public abstract System.Data.SqlClient.SqlDataReader SelectChannelClass_Reader(string channelId);
        public abstract TBClass GetSingleClassInfo(string _classID);
        public abstract int DeleteChannelClass(string _classID);
        public abstract int UpdateChannelClassSimple(string _classID, string _parentID, string _channelID);
        public abstract int UpdateChannelClassDetail(string _classID, string _className, string _classDes);
        /// <summary>
        /// Takes the target DropDownList and a SqlDataReader from the caller, along with the
        /// channel ID.
        /// </summary>
        public abstract void BindDropDownList_Class(string channelId, DropDownList dlist, SqlDataReader dr);
        public abstract IList<TBClass> GetClassList(int item);
    }
}
