/*
 * Links a role to one operate code. The protected LoadFromRow, called by the DataRow constructor,
 * skips DBNull columns, which leaves 0 for either id, and then unboxes PersistStatus, which must
 * be present.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
	/// <summary>
	/// 实体类Roles_Permissions 。
	/// </summary>
	public class Roles_Permissions:ModelBase
	{
		#region Model
		private int roleId;
		private int operateCode;
		public int RoleID
		{
			set{ roleId=value;}
			get{return roleId;}
		}
		public int OperateCode
		{
			set{ operateCode=value;}
			get{return operateCode;}
		}
		#endregion Model

        public Roles_Permissions() { }
        public Roles_Permissions(DataRow row) {
            this.LoadFromRow(row);
        }
		protected void LoadFromRow(DataRow row)
		{
			if(!row["RoleID"].Equals(DBNull.Value))
				this.RoleID=Convert.ToInt32(row["RoleID"]);
			if(!row["OperateCode"].Equals(DBNull.Value))
				this.OperateCode=Convert.ToInt32(row["OperateCode"]);
			this.PersistStatus=(EnumPersistStatus)row["PersistStatus"];
		}
	}
}
