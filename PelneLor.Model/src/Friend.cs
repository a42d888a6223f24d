/*
 * Represents one friend-list entry. It loads from rows that may carry only the base friend
 * columns, only joined group and contact columns, or both. LoadFromRow runs two independent try
 * blocks whose exceptions are swallowed, so a row missing some columns still fills whatever each
 * block reaches before it fails. FillDataRow writes the base columns and PersistStatus back into a
 * row, turning null values into DBNull.
 */
using System;
namespace PelneLor.Model
{
	/// <summary>
	/// 表名:Friend，主键：ID
	/// 描述:PelneLor_好友列表
	/// </summary>
	public class Friend:ModelBase
	{
		#region private 属性
        private int _id;
        private string _username;
        private string _friendname;
        /// <summary>
        /// AddTime and GrouuID are nullable, so a DBNull column leaves them null rather than a
        /// default date or 0. FillDataRow writes that null back as DBNull.
        /// </summary>
        private DateTime? _addtime;
        private int? _grouuid;
        private string _groupname;
        private string _uemail;
        private string _cpersonindex;
        private string _cqqnumber;
		#endregion
        #region 构造函数
        public Friend() { }
		
		public Friend(System.Data.DataRow row)
		{
			LoadFromRow(row); 
		}
		public Friend(System.Data.DataSet ds)
		{
		   // Reads only the first row of the first table. An empty table returns with every
		   // property unset.
		   if(ds.Tables[0].Rows.Count==0) return;
		   LoadFromRow(ds.Tables[0].Rows[0]); 
		}
		#endregion
		
		#region public 属性/方法
        public string GroupName
        {
            set { _groupname = value; }
            get { return _groupname; }
        }
        public string uEMail
        {
            set { _uemail = value; }
            get { return _uemail; }
        }
        public string cPersonIndex
        {
            set { _cpersonindex = value; }
            get { return _cpersonindex; }
        }
        public string cQQNumber
        {
            set { _cqqnumber = value; }
            get { return _cqqnumber; }
        }
        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            set{ _id=value;}
            get{return _id;}
        }
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            set{ _username=value;}
            get{return _username;}
        }
        /// <summary>
        /// 好友名
        /// </summary>
        public string FriendName
        {
            set{ _friendname=value;}
            get{return _friendname;}
        }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime? AddTime
        {
            set{ _addtime=value;}
            get{return _addtime;}
        }
        /// <summary>
        /// 分组ID
        /// </summary>
        public int? GrouuID
        {
            set{ _grouuid=value;}
            get{return _grouuid;}
        }
        /// <summary>
        /// 用DataRow加载记录
        /// </summary>
        /// <param name="row"></param>
        public void LoadFromRow(System.Data.DataRow row)
        {
            // The first block loads the base columns and PersistStatus. If any lookup or
            // conversion throws, for example because the row has no PersistStatus or AddTime
            // column, the assignments after it are skipped silently and PersistStatus keeps its
            // previous value.
            try
            {
                if (!row["ID"].Equals(DBNull.Value))
                    ID = Convert.ToInt32(row["ID"]);
                if (!row["UserName"].Equals(DBNull.Value))
                    UserName = Convert.ToString(row["UserName"]);
                if (!row["FriendName"].Equals(DBNull.Value))
                    FriendName = Convert.ToString(row["FriendName"]);
                if (!row["AddTime"].Equals(DBNull.Value))
                    AddTime = Convert.ToDateTime(row["AddTime"]);
                if (!row["GrouuID"].Equals(DBNull.Value))
                    GrouuID = Convert.ToInt32(row["GrouuID"]);
                PersistStatus = (EnumPersistStatus)row["PersistStatus"];
            }
            catch
            {
                
            }
            // The second block reloads ID, FriendName, UserName and GrouuID along with the group
            // and contact columns, so those load even when the first block stopped early. A
            // missing column stops this block as well. For example, a row without uEMail leaves
            // uEMail, cPersonIndex, cQQNumber and the later UserName and GrouuID reads undone.
            // AddTime is read only in the first block.
            try
            {
                if (!row["ID"].Equals(DBNull.Value))
                    ID = Convert.ToInt32(row["ID"]);
                if (!row["FriendName"].Equals(DBNull.Value))
                    FriendName = Convert.ToString(row["FriendName"]);
                if (!row["GroupName"].Equals(DBNull.Value))
                    GroupName = Convert.ToString(row["GroupName"]);
                if (!row["uEMail"].Equals(DBNull.Value))
                    uEMail = Convert.ToString(row["uEMail"]);
                if (!row["cPersonIndex"].Equals(DBNull.Value))
                    cPersonIndex = Convert.ToString(row["cPersonIndex"]);
                if (!row["cQQNumber"].Equals(DBNull.Value))
                    cQQNumber = Convert.ToString(row["cQQNumber"]);
                if (!row["UserName"].Equals(DBNull.Value))
                    UserName = Convert.ToString(row["UserName"]);
                if (!row["GrouuID"].Equals(DBNull.Value))
                    GrouuID = Convert.ToInt32(row["GrouuID"]);
            }
            catch
            {
            }
        }
		/// <summary>
		/// 用实体数据填充DataRow
		/// </summary>
		/// <param name="newRow"></param>
		public void FillDataRow(System.Data.DataRow newRow)
		{
			// Only PersistStatus and the base columns are written. GroupName, uEMail, cPersonIndex
			// and cQQNumber never reach the row.
			newRow["PersistStatus"] = PersistStatus;
			newRow["ID"] = ID;
			newRow["UserName"] = (object)UserName ?? DBNull.Value;
			newRow["FriendName"] = (object)FriendName ?? DBNull.Value;
			// Boxing a null DateTime? gives a null reference, so the ?? operator stores
			// DBNull.Value instead. A set AddTime is stored as its boxed DateTime.
			newRow["AddTime"] = (object)AddTime ?? DBNull.Value;
			newRow["GrouuID"] = (object)GrouuID ?? DBNull.Value;
		}
		#endregion
	}
}
