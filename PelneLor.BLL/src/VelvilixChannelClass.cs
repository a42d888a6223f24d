/*
 * Business-layer pass-through for channel classes, forwarding add, select, update, delete and list
 * calls to a factory-created data-access object. Some results come back as a DataSet and some as
 * SqlDataReader objects. One method binds a Web Forms DropDownList, so this class depends on
 * System.Web and SQL Server client types.
 */
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.DALFactory;
using PelneLor.IDAL;
using PelneLor.Model;

namespace PelneLor.BLL
{
    /// <summary>
    /// 业务逻辑类 VelvilixChannelClass 的摘要说明
    /// </summary>
    public class VelvilixChannelClass
    {
        /// <summary>
        /// Shares its name with the IDAL namespace; inside this class, IDAL.Member resolves to this
        /// field, because member lookup comes before namespaces.
        /// </summary>
        private IVelvilixChannelClass IDAL = DataAccess.CreateVelvilixChannelClass();
        public VelvilixChannelClass()
        { }

        //保存分类信息，返回是否成功
        public int AddChannelClass(string __chnClassName, int __classParentID, string __ClassDes, int _classChannel)
        {
            return IDAL.AddChannelClass(__chnClassName, __classParentID, __ClassDes, _classChannel);
        }

        //栏目类别，返回Dataset
        public DataSet SelectChannelClass(string _channelID)
        {
            return IDAL.SelectChannelClass(_channelID);
        }

        //栏目类别，返回读取流
        public SqlDataReader SelectChannelClass_Reader(string _channelID)
        {
            // Returns the data layer's SqlDataReader as it is; this class neither reads nor closes
            // it, so the caller must close it.
            return IDAL.SelectChannelClass_Reader(_channelID);
        }

        //获取单个栏目类。参数栏目类ID,发挥对象：栏目属性对象
        public TBClass GetSingleClassInfo(string  _classID)
        {
            return IDAL.GetSingleClassInfo(_classID);
        }

        #region 删除栏目类操作
        /// <summary>
        /// 栏目类删除
        /// </summary>
        /// <param name=" _classID ">栏目类ID</param>        
        /// <returns>是否删除成功</returns>
         public int DeleteChannelClass(string _classID)
        {
            return IDAL.DeleteChannelClass(_classID);            
        }
        #endregion


        //简要更新分类信息
        public int UpdateChannelClassSimple(string _classID, string _parentID, string _channelID)
        {
            return IDAL.UpdateChannelClassSimple(_classID, _parentID, _channelID);
        }

        //详细更新分类信息
        public int UpdateChannelClassDetail(string _classID, string _className, string _classDes)
        {
            return IDAL.UpdateChannelClassDetail(_classID, _className, _classDes);
        }

        /// <summary>
        /// The caller supplies both the DropDownList and the reader, the data layer does the
        /// binding, and the reader is not disposed here.
        /// </summary>
        public void BindDropDownList_Class(string channelId, DropDownList dlist, SqlDataReader dr)
        {
            IDAL.BindDropDownList_Class(channelId, dlist, dr);
        }

        /// <summary>
        /// 获取商品类别列表
        /// </summary>
        /// <returns></returns>
        public IList<TBClass> GetClassList(int item)
        {
            return  IDAL.GetClassList(item);
        }

        //读取栏目类
        public SqlDataReader SelectChannelClass(int _parentID, int _channelID)
        {
            // Shares its name with SelectChannelClass(string) but takes two ints and returns a
            // reader instead of a DataSet, so the argument types choose the result form.
            return IDAL.SelectChannelClass(_parentID, _channelID);
        }
    }
}
