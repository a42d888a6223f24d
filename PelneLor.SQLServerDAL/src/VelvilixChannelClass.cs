/*
 * Manages channel categories held in PelneLor_Class. Additions, updates and deletes go through
 * stored procedures that report a status through their RETURN value. Reads come back as a DataSet,
 * an open SqlDataReader or TBClass objects. Each method catches any exception and returns a
 * fallback: 0, 1 or 2 for the writes, and an empty DataSet, null, a default TBClass or a partial
 * list for the reads. A reader from a SelectChannelClass method stays open for the caller, who can
 * hand it to BindDropDownList_Class, which reads it to the end and closes it.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.DBUtility;
using System.Collections.Generic;
using PelneLor.Model;
using PelneLor.DALProfile;
using System.Data.SqlClient;
namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// Its methods are declared override, so the base type from PelneLor.IDAL is a class whose
    /// matching members are virtual or abstract.
    /// </summary>
    public class VelvilixChannelClass:PelneLor.IDAL.IVelvilixChannelClass
    {
        #region 类别处理
        /// <summary>
		/// 添加栏目数据
		/// </summary>
		public override int AddChannelClass(string __chnClassName,int __classParentID,string __ClassDes,int _classChannel)
		{
			try
			{
				SqlParameter[] parameters = 
						{					
                            new SqlParameter("@Class_Name",SqlDbType.VarChar,50),
							new SqlParameter("@Parent_ID",SqlDbType.Int,4),
                            new SqlParameter("@Class_Des",SqlDbType.VarChar,1000),
                            new SqlParameter("@Channel_ID",SqlDbType.Int,4),
							new SqlParameter("@ReturnPara",SqlDbType.Int,4)};
				parameters[0].Value  = __chnClassName;
				parameters[1].Value  = __classParentID;
				parameters[2].Value  = __ClassDes;
                parameters[3].Value = _classChannel;
				// ReturnValue direction makes this parameter receive the procedure's RETURN code.
				// Its Value is only meaningful after ExecuteNonQuery has run.
				parameters[4].Direction = ParameterDirection.ReturnValue;
				SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "sp_Class_Insert",parameters);
				// The unboxing cast needs an int; a null Value throws and falls into the catch.
				return (int)parameters[4].Value;
			}
			catch
			{
				// Any exception, whether from the connection, the procedure or the cast, gives 0.
				return 0;// 失败
			}
		}
        /// <summary>
        /// 根据频道 ID 查询某个频道的栏目数据集
        /// </summary>
        public override System.Data.DataSet SelectChannelClass(string _channelID)
        {
            // Starts as a DataSet with no tables. Callers get this for an empty id or any error,
            // so they should check Tables.Count before reading Tables[0].
            DataSet ds=new DataSet();
            try
            {
                if (!string.IsNullOrEmpty(_channelID))
                {
                    SqlParameter sqlpm =new SqlParameter("@Channel_ID",SqlDbType.Int);
                    // Convert.ToInt32 throws for non-numeric text such as "abc", and the catch
                    // then leaves ds empty.
                    sqlpm.Value=Convert.ToInt32(_channelID);

                    ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "sp_Class_Select", sqlpm);
                  
                }
            }
            catch
            {

            }
            return ds;
        }
        /// <summary>
        /// 根据频道 ID 和 上级栏目ID 查询某个频道的栏目数据集
        /// </summary>
        public override System.Data.SqlClient.SqlDataReader SelectChannelClass(int _parentID, int _channelID)
        {
            // Stays null when the call throws.
            SqlDataReader dr = null;
            try
            {
                SqlParameter[] parameters ={
                                              new SqlParameter("@Parent_ID",SqlDbType.Int),
                                              new SqlParameter("@Channel_ID",SqlDbType.Int)
                                          };
                parameters[0].Value = _parentID;
                parameters[1].Value = _channelID;

               // The reader is returned open, so the caller must close it, for example by passing
               // it to BindDropDownList_Class.
               dr= SqlHelper.ExecuteReader(Configuration.ConnectionString, CommandType.StoredProcedure, "sp_ClassChannel_Select", parameters);

            }
            catch
            { }
            return dr;
        }

        /// <summary>
        /// 查询频道的栏目数据集 返回 dataReader
        /// </summary>
        public override System.Data.SqlClient.SqlDataReader SelectChannelClass_Reader(string channelId)
        {
            try
            {
                // Runs the same sp_Class_Select as the DataSet overload but returns a reader. It
                // returns null for an empty id or any exception.
                if (!string.IsNullOrEmpty(channelId))
                {
                    SqlParameter sqlpm=new SqlParameter("@Channel_ID",SqlDbType.Int);
                    sqlpm.Value=Convert.ToInt32(channelId);

                    SqlDataReader dr = SqlHelper.ExecuteReader(Configuration.ConnectionString, CommandType.StoredProcedure, "sp_Class_Select", sqlpm);
                    return dr;
                }
                else
                {
                    return null;
                }
            }
            catch { return null; }
        }

        /// <summary>
        /// 查询单个频道栏目信息
        /// </summary>
        public override TBClass GetSingleClassInfo(string _classID)
        {
            // This default object is returned for an empty id, a non-numeric id, no matching row
            // or an error.
            TBClass item=new TBClass();
            try
            {
                if (!string.IsNullOrEmpty(_classID))
                {
                    // int.Parse turns the id into a number before it is joined into the SQL text,
                    // so the query holds only digits; text such as "5a" throws and ends in the
                    // catch.
                    using (SqlDataReader dr = SqlHelper.ExecuteReader(Configuration.ConnectionString, CommandType.Text, "select * from PelneLor_Class where Class_ID=" + int.Parse(_classID), null))
                    {
                        // If several rows come back, each one replaces item, so the last row wins.
                        while (dr.Read())
                        {
                            item = new TBClass(GetSafeData.ValidateDataReader_N(dr, "Class_ID"),
                                GetSafeData.ValidateDataReader_S(dr, "Class_Name"),
                                GetSafeData.ValidateDataReader_N(dr, "Parent_ID"),
                                GetSafeData.ValidateDataReader_S(dr, "Class_Path"),
                                GetSafeData.ValidateDataReader_N(dr, "Class_Depth"),
                                GetSafeData.ValidateDataReader_N(dr, "Class_Order"),
                                GetSafeData.ValidateDataReader_S(dr, "Class_Des"),
                                GetSafeData.ValidateDataReader_N(dr, "Channel_ID")
                                );
                        }
                        dr.Close();
                    }
                }
            }
            catch
            {
                
            }
            return item;
        }

        /// <summary>
        /// 删除栏
        /// </summary>
        public override int DeleteChannelClass(string _classID)
        {
            try
            {
                if (!string.IsNullOrEmpty(_classID))
                {
                    SqlParameter[] parameters = 
						{new SqlParameter("@Class_ID",SqlDbType.Int,4),									
						new SqlParameter("@ReturnPara",SqlDbType.Int,4)};
                    // Convert.ToInt32 throws on non-numeric text, which leads to the catch and a
                    // result of 2.
                    parameters[0].Value = Convert.ToInt32(_classID);
                    parameters[1].Direction = ParameterDirection.ReturnValue;

                    SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "sp_Class_Delete", parameters);
                    // The procedure's RETURN code is passed through unchanged.
                    return (int)parameters[1].Value;

                }
                else
                {
                    // 2 is returned both for an empty id here and for any exception below.
                    return 2;
                }
            }
            catch
            {
                return 2;// 失败				
            }
        }

        /// <summary>
        /// 简单版更新栏目
        /// </summary>
        public override int UpdateChannelClassSimple(string _classID, string _parentID, string _channelID)
        {
            try
            {
                // All three ids are required; if any is null or empty, nothing runs and 1 is
                // returned.
                if (!string.IsNullOrEmpty(_classID)&&!string.IsNullOrEmpty(_parentID)&&!string.IsNullOrEmpty(_channelID))
                {
                    SqlParameter[] parameters = 
						{new SqlParameter("@Class_ID",SqlDbType.Int,4),
                        new SqlParameter("@Parent_ID",SqlDbType.Int,4),
                        new SqlParameter("@Channel_ID",SqlDbType.Int,4),
						new SqlParameter("@ReturnPara",SqlDbType.Int,4)};
                    // Each Convert.ToInt32 throws on non-numeric text, which ends in the catch and
                    // also returns 1.
                    parameters[0].Value = Convert.ToInt32(_classID);
                    parameters[1].Value = Convert.ToInt32(_parentID);
                    parameters[2].Value = Convert.ToInt32(_channelID);
                    parameters[3].Direction = ParameterDirection.ReturnValue;

                    SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "sp_Class_Update_Simple", parameters);
                    return (int)parameters[3].Value;
                }
                return 1;

            }
            catch
            {
                return 1;// 失败
            }
        }
        /// <summary>
        ///详细版更新栏目 类别名称、类别说明
        /// </summary>
        public override int UpdateChannelClassDetail(string _classID, string _className, string _classDes)
        {
            try
            {
                // Only the id and the name must be non-empty; the description is passed as given.
                if (!string.IsNullOrEmpty(_classID)&&!string.IsNullOrEmpty(_className))
                {
                    SqlParameter[] parameters = 
						{new SqlParameter("@Class_ID",SqlDbType.Int,4),
                        new SqlParameter("@Class_Name",SqlDbType.VarChar,50),
                        new SqlParameter("@Class_Des",SqlDbType.VarChar,1000),                        
						new SqlParameter("@ReturnPara",SqlDbType.Int,4)};
                    parameters[0].Value = Convert.ToInt32(_classID);
                    parameters[1].Value = _className;
                    parameters[2].Value = _classDes;
                    parameters[3].Direction = ParameterDirection.ReturnValue;

                    SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "sp_Class_Update", parameters);
                    // Returns the RETURN code of sp_Class_Update; 1 comes back for missing input
                    // or any exception.
                    return (int)parameters[3].Value;
                }
                return 1;

            }
            catch
            {
                return 1;// 失败
            }
        }
        /// <summary>
        /// dropdownlist 绑定频道栏目数据
        /// </summary>
        public override void BindDropDownList_Class(string channelId, DropDownList dlist, SqlDataReader dr)
        {
            try
            {
                // Clearing first keeps repeated calls from piling up items. The fixed first entry,
                // with value 0, stands for the top level.
                dlist.Items.Clear();
                dlist.Items.Add(new ListItem("→顶级类别", "0"));
                while (dr.Read())
                {
                    #region curGroup,level
                    string curGroup = "";

                    string lvHtml = "";
                    // Depth 1 gets no padding and each further level one extra space, e.g. depth 3
                    // gives two "&nbsp;".
                    for (int i = 1; i < Convert.ToInt32(dr["Class_Depth"]); i++)
                    {
                        lvHtml += "&nbsp;";
                    }
                    // Columns are read by position, so the reader's first two columns must be the
                    // id and the name. For example, a row at depth 2 named "News" shows as
                    // "&nbsp;┝News".
                    curGroup = lvHtml + "┝" + dr[1].ToString();
                    dlist.Items.Add(new ListItem(curGroup, dr[0].ToString()));
                    #endregion
                }
                // The reader is closed only after every row is read. If something throws, the
                // catch keeps whatever items were already added.
                dr.Close();
                
            }
            catch
            {
                 
            }
        }
        /// <summary>
        /// 获取栏目显示列表
        /// </summary>
        public override IList<TBClass> GetClassList(int item)
        {
            // The list is filled row by row, so an exception partway returns the classes read up
            // to that point.
            IList<TBClass> list = new List<TBClass>();
            try
            {
                SqlParameter[] parms = {
                                         new SqlParameter("@item",SqlDbType.Int)
                                      };
                parms[0].Value = item;

                SqlDataReader read = SqlHelper.ExecuteReader(Configuration.ConnectionString, CommandType.StoredProcedure, "getClassList", parms);
                while (read.Read())
                {
                    // Only the name, id and channel are set; other TBClass members keep their
                    // default values.
                    TBClass test = new TBClass();
                    test.Class_Name = GetSafeData.ValidateDataReader_S(read, "Class_Name");
                    test.Class_ID = GetSafeData.ValidateDataReader_N(read, "Class_ID");
                    test.Channel_ID = GetSafeData.ValidateDataReader_N(read, "Channel_ID");
                    list.Add(test);
                }
                read.Close();
            }
            catch
            { }
            return list;
        }
        #endregion
    }
}
