/*
 * Reads and writes channel records in the Velvilix_channel table on SQL Server, mostly through
 * SqlHelper with Configuration.ConnectionString, and also calls the stored procedures
 * sp_Channel_Dir, sp_Channel_Update and sql_deleteCHannel. AddChannel's flag picks one of two
 * inserts: one with template columns, the other with a link URL. Each insert gets its parameter
 * array from a builder that caches it in SqlHelper under the SQL text. Most public methods catch
 * every exception and return a default instead (empty string, empty or partial list, null, false
 * or -1), so callers see failures only through those values. IDs passed as strings go through
 * int.Parse or Convert.ToInt32 before use.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.Model;
using PelneLor.DBUtility;

namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 栏目SQLServer数据库访问
    /// </summary>
    public class VelvilixChannel : IVelvilixChannel
    {
        /// <summary>
        /// Insert for a channel that carries a link URL instead of templates. Its parameters come
        /// from GetChannelout.
        /// </summary>
        private const string SQL_ADD_CHANNEL_OUT = "insert into Velvilix_channel(channelName,channelShortNam,channelType,isOpen,channelDir,channelNote,linkurl)values(@channelName,@channelShortNam,@channelType,@isOpen,@channelDir,@channelNote,@linkurl)";
        /// <summary>
        /// Parameter names are shared by both insert builders and CloseOrOpenChannel, so each must
        /// match the @ name in the SQL text it is paired with.
        /// </summary>
        private string CHANNELNAME = "@channelName";
        private string CHANNELSHORTNAME = "@channelShortNam";
        private string CHANNELTYPE = "@channelType";
        private string ISOPEN = "@isOpen";
        private string CHANNELNOTE = "@channelNote";
        private string CHANNELDIR = "@channelDir";
        private string CHANNELDEFTEMP = "@channelDefTemp";
        private string CHANNELLSTTEMP = "@channelLstTemp";
        private string CHANNELCNTTEMP = "@channelCntTemp";
        private string CHANNELLINKURL = "@linkurl";
        /// <summary>
        /// Insert for a channel with three template columns and no link URL. Its parameters come
        /// from GetAddparaList.
        /// </summary>
        private const string SQL_ADD_CHANNEL = "INSERT INTO Velvilix_channel(channelName,channelShortNam,channelType,isOpen,channelNote,channelDir,channelDefTemp,channelLstTemp,channelCntTemp) VALUES(@channelName,@channelShortNam,@channelType,@isOpen,@channelNote,@channelDir,@channelDefTemp,@channelLstTemp,@channelCntTemp)";

        /// <summary>
        /// Matches by channel name, so every row with that name is switched at once.
        /// </summary>
        private const string SQL_CLOSE_OR_OPEN_CHN = "UPDATE Velvilix_channel SET isOpen=@isOpen WHERE channelName=@channelName ";

        /// <summary>
        /// 栏目导航
        /// </summary>
        /// <param name="_channelId">栏目ID</param>
        /// <returns></returns>
        public override string ChannelNavigation(string _channelId)
        {
            string nav = "";
            try
            {
                // A null or empty id skips the lookup and returns an empty string.
                if (!string.IsNullOrEmpty(_channelId))
                {
                    //得到栏目名称
                    string sql = "Select YX_Name from YX_InforChannel where YX_ID=" + int.Parse(_channelId);
                    // Because the id went through int.Parse, only an integer reaches the SQL text.
                    // A non-numeric id throws FormatException, and the empty catch turns that into
                    // an empty result, as it does for any failure of the query or of ToString on
                    // its result.
                    string channelName = PelneLor.DBUtility.SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql).ToString();

                    //替换关键字
                    nav = "&nbsp;频道：<font color='red'><u>" + channelName + "</u></font>的文章|类别管理<font color='#11ACE5'>↓</font>&nbsp;[&nbsp;<a href='Channel_Class_Manage.aspx?channelID=" + _channelId + "'>类别列表</a>&nbsp;&nbsp;&nbsp;<a href='Channel_Class_Add.aspx?channelID=" + _channelId + "'>添加类别</a>&nbsp;&nbsp;&nbsp;<a href='Article_Manage.aspx?channelID=" + _channelId + "'>文章管理</a>&nbsp;&nbsp;&nbsp;&nbsp;<a href='Add_Article.aspx?channelID=" + _channelId + "'>添加文章</a>&nbsp;]";
                }
            }
            catch
            {
            }
            return nav;
        }
        /// <summary>
        /// 添加栏目
        /// </summary>
        /// <returns></returns>
        public override int AddChannel(Velvilix_channel __info, string Flag)
        {
            // Only the exact string "in" selects the template insert; any other value, null
            // included, takes the link-URL insert.
            if (Flag == "in")
            {
                // Values are written by position, so these indexes must follow the array order in
                // GetAddparaList: name, short name, type, isOpen, note, dir, then the three
                // templates.
                SqlParameter[] _prams = GetAddparaList();
                _prams[0].Value = __info.channelName;
                _prams[1].Value = __info.channelShortNam;
                _prams[2].Value = __info.channelType;
                // The bool is stored as 1 or 0 for the Bit parameter.
                _prams[3].Value = __info.isOpen ? 1 : 0;
                _prams[4].Value = __info.channelNote;
                _prams[5].Value = __info.channelDir;
                _prams[6].Value = __info.channelDefTemp;
                _prams[7].Value = __info.channelLstTemp;
                _prams[8].Value = __info.channelCntTemp;
                return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, SQL_ADD_CHANNEL, _prams);
            }
            else
            {
                // In this array dir comes before note, the reverse of GetAddparaList, so the
                // indexes here differ from the branch above. Index 6 is the link URL.
                SqlParameter[] _prams = GetChannelout();
                _prams[0].Value = __info.channelName;
                _prams[1].Value = __info.channelShortNam;
                _prams[2].Value = __info.channelType;
                _prams[3].Value = __info.isOpen ? 1 : 0;
                _prams[4].Value = __info.channelDir;
                _prams[5].Value = __info.channelNote;
                _prams[6].Value = __info.linkUrl;
                return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, SQL_ADD_CHANNEL_OUT, _prams);
            }
        }

        /// <summary>
        /// 获取所有栏目信息
        /// </summary>
        /// <returns></returns>
        public override IList<Velvilix_channel> GetAllChannelInfo()
        {
            IList<Velvilix_channel> list = new List<Velvilix_channel>();
            try
            {
                string sql = "SELECT * FROM Velvilix_channel";
                // Every row of the table is read and returned, with no filter on isOpen.
                using (SqlDataReader dr = SqlHelper.ExecuteReader(Configuration.ConnectionString, CommandType.Text, sql))
                {
                    while (dr.Read())
                    {
                        // channelType goes through int.Parse of its text and ISOPEN is cast
                        // straight to bool, so a NULL in either throws. The catch below then
                        // returns the rows already added, giving a partial list rather than an
                        // error.
                        Velvilix_channel _info = new Velvilix_channel(GetSafeData.ValidateDataReader_N(dr, "ID"),
                                                     GetSafeData.ValidateDataReader_S(dr, "channelName"),
                                                     GetSafeData.ValidateDataReader_S(dr, "channelShortNam"),
                                                     int.Parse(dr["channelType"].ToString()),
                                                     (bool)dr["ISOPEN"],
                                                     GetSafeData.ValidateDataReader_S(dr, "channelNote"),
                                                     GetSafeData.ValidateDataReader_S(dr, "channelDir"),
                                                     GetSafeData.ValidateDataReader_S(dr, "linkUrl"),
                                                     GetSafeData.ValidateDataReader_S(dr, "channelDefTemp"),
                                                     GetSafeData.ValidateDataReader_S(dr, "channelLstTemp"),
                                                     GetSafeData.ValidateDataReader_S(dr, "channelCntTemp"));
                        list.Add(_info);
                    }
                }
            }
            catch
            { }
            return list;
        }
        internal SqlParameter[] GetAddparaList()
        {
            // Parameter arrays are cached in SqlHelper with the SQL text as key, so they are built
            // once and later calls read them from the cache. The order set here fixes the indexes
            // AddChannel writes to.
            SqlParameter[] _prams = PelneLor.DBUtility.SqlHelper.GetCachedParameters(SQL_ADD_CHANNEL);
            if (_prams == null)
            {
                _prams = new SqlParameter[]
					{
						new SqlParameter(CHANNELNAME, SqlDbType.VarChar, 50),
						new SqlParameter(CHANNELSHORTNAME, SqlDbType.VarChar,30),
						new SqlParameter(CHANNELTYPE, SqlDbType.Int),
						new SqlParameter(ISOPEN, SqlDbType.Bit),
						new SqlParameter(CHANNELNOTE, SqlDbType.Text),
						new SqlParameter(CHANNELDIR, SqlDbType.VarChar, 30),
						new SqlParameter(CHANNELDEFTEMP, SqlDbType.VarChar, 100),
						new SqlParameter(CHANNELLSTTEMP, SqlDbType.VarChar, 100),
						new SqlParameter(CHANNELCNTTEMP, SqlDbType.VarChar, 100)
					};

                PelneLor.DBUtility.SqlHelper.CacheParameters(SQL_ADD_CHANNEL, _prams);
            }
            return _prams;
        }

        /// <summary>
        /// 开启/关闭栏目
        /// </summary>
        /// <param name="channelName">频道名称</param>
        /// <param name="flag">任务Flag</param>
        /// <returns></returns>
        public override int CloseOrOpenChannel(string channelName, bool flag)
        {
            try
            {
                // This array is built fresh on each call rather than taken from the cache.
                SqlParameter[] parameters ={
					new SqlParameter(ISOPEN,SqlDbType.Bit),
					new SqlParameter(CHANNELNAME,SqlDbType.VarChar,30)
				};
                // A true flag stores 0 in isOpen and a false flag stores 1.
                parameters[0].Value = flag ? 0 : 1;
                parameters[1].Value = channelName;
                return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, SQL_CLOSE_OR_OPEN_CHN, parameters);
            }
            catch
            {
                // Any exception is reported as -1 instead of being thrown.
                return -1;
            }
        }
        /// <summary>
        /// 获取指定栏目信息
        /// </summary>
        /// <param name="_channelID">栏目ID</param>
        /// <returns></returns>
        public override Velvilix_channel GetSingleChannelInfo(string _channelID)
        {
            Velvilix_channel _info = null;
            try
            {
                //获取栏目信息
                string sql = "SELECT * FROM Velvilix_channel WHERE ID=" + int.Parse(_channelID) + "";
                // As in ChannelNavigation, int.Parse keeps the concatenated id numeric. A bad id
                // throws, and the method returns null.
                using (SqlDataReader dr = SqlHelper.ExecuteReader(Configuration.ConnectionString, CommandType.Text, sql))
                {
                    // If several rows match, the last one read wins; with none, null is returned.
                    // This constructor overload takes no ID column, unlike the one in
                    // GetAllChannelInfo.
                    while (dr.Read())
                    {
                        _info = new Velvilix_channel(GetSafeData.ValidateDataReader_S(dr, "channelName"),
                                                     GetSafeData.ValidateDataReader_S(dr, "channelShortNam"),
                                                     int.Parse(dr["channelType"].ToString()),
                                                     (bool)dr["ISOPEN"],
                                                      GetSafeData.ValidateDataReader_S(dr, "channelNote"),
                                                     GetSafeData.ValidateDataReader_S(dr, "channelDir"),
                                                     GetSafeData.ValidateDataReader_S(dr, "linkUrl"),
                                                     GetSafeData.ValidateDataReader_S(dr, "channelDefTemp"),
                                                     GetSafeData.ValidateDataReader_S(dr, "channelLstTemp"),
                                                     GetSafeData.ValidateDataReader_S(dr, "channelCntTemp"));
                    }
                }
            }
            catch
            { }

            return _info;
        }
        /// <summary>
        /// 验证栏目目录是否存在
        /// </summary>
        /// <param name="_dir">传入目录</param>
        /// <returns></returns>
        public override bool GetChannelDir(string _dir)
        {
            try
            {
                if (!string.IsNullOrEmpty(_dir))
                {
                    SqlParameter[] parameters ={
					    new SqlParameter("@DirName",SqlDbType.VarChar,80),
					    new SqlParameter("@RetVal",SqlDbType.Int)
				    };
                    parameters[0].Value = _dir;
                    // Marking @RetVal as the return value makes it carry the procedure's RETURN
                    // code after the call rather than send a value in.
                    parameters[1].Direction = ParameterDirection.ReturnValue;

                    SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "sp_Channel_Dir", parameters);

                    // A return code of 1 gives false and any other code gives true. An empty
                    // directory or any exception also gives false, so false alone does not say
                    // which case occurred.
                    if ((int)parameters[1].Value == 1)
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 修改栏目
        /// </summary>
        /// <param name="_channelId">栏目编号</param>
        /// <param name="isOpen">是否打开</param>
        /// <param name="des">栏目描述</param>
        /// <param name="linkUrl">连接地址</param>
        /// <param name="indexTemp">首页模式</param>
        /// <param name="listTemp">列表模版</param>
        /// <param name="contentTemp">内容模版</param>
        /// <returns></returns>
        public override bool UpdateChannel(string _channelId, string isOpen, string des, string linkUrl, string indexTemp, string listTemp, string contentTemp)
        {
            try
            {
                if (!string.IsNullOrEmpty(_channelId))
                {
                    SqlParameter[] parameters ={
					    new SqlParameter("@ChannelID",SqlDbType.Int),
					    new SqlParameter("@isOpen",SqlDbType.Int),
					    new SqlParameter("@des",SqlDbType.VarChar,200),
					    new SqlParameter("@linkUrl",SqlDbType.VarChar,80),
					    new SqlParameter("@indexTemp",SqlDbType.VarChar,80),
					    new SqlParameter("@listTemp",SqlDbType.VarChar,80),
					    new SqlParameter("@contentTemp",SqlDbType.VarChar,80),
					    new SqlParameter("@RetVal",SqlDbType.Int)
				    };
                    // Convert.ToInt32 turns a null string into 0 and throws on non-numeric text,
                    // which the catch turns into false.
                    parameters[0].Value = Convert.ToInt32(_channelId);
                    parameters[1].Value = Convert.ToInt32(isOpen);
                    parameters[2].Value = des;
                    parameters[3].Value = linkUrl;
                    parameters[4].Value = indexTemp;
                    parameters[5].Value = listTemp;
                    parameters[6].Value = contentTemp;
                    parameters[7].Direction = ParameterDirection.ReturnValue;

                    SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "sp_Channel_Update", parameters);

                    // A return code of 0 means failure; any other code counts as success.
                    if ((int)parameters[7].Value == 0)
                    {
                        return false;
                    }

                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 删除栏目
        /// </summary>
        /// <param name="id">栏目ID</param>
        /// <returns></returns>
        public override int DeleteChannel(int id)
        { 
            try
            {
                // getDeletePara builds a new array on each call, so nothing is cached for the
                // delete.
                SqlParameter[] para = getDeletePara();
                para[0].Value = id;
                // Returns what ExecuteNonQuery reports for the procedure, or -1 if it throws.
                return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure, "sql_deleteCHannel", para);
            }
            catch
            {
                return -1;
            }
        }

        internal SqlParameter[] getDeletePara()
        {
            SqlParameter[] parameters =
                    {
					    new SqlParameter("@id",SqlDbType.Int)
				};
            return parameters;
        }

        internal SqlParameter[] GetChannelout()
        {
            // The cache key is the link-URL insert text, separate from the template insert's
            // entry, so the two arrays never collide.
            SqlParameter[] _prams = PelneLor.DBUtility.SqlHelper.GetCachedParameters(SQL_ADD_CHANNEL_OUT);
            if (_prams == null)
            {
                _prams = new SqlParameter[]
					{
						new SqlParameter(CHANNELNAME, SqlDbType.VarChar, 50),
						new SqlParameter(CHANNELSHORTNAME, SqlDbType.VarChar, 30),
						new SqlParameter(CHANNELTYPE, SqlDbType.Int),
						new SqlParameter(ISOPEN, SqlDbType.Bit),
						new SqlParameter(CHANNELDIR, SqlDbType.VarChar, 30),
						new SqlParameter(CHANNELNOTE, SqlDbType.Text),
						new SqlParameter(CHANNELLINKURL, SqlDbType.VarChar, 100)
					};

                PelneLor.DBUtility.SqlHelper.CacheParameters(SQL_ADD_CHANNEL_OUT, _prams);
            }
            return _prams;
        }
    }
}
