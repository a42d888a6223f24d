/*
 * Holds a role filled from a DataRow. The protected LoadFromRow copies RoleID, RoleName and
 * Description when they are not DBNull, then sets PersistStatus from the row.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    public class Role : ModelBase
    {
        #region 私有变量

        private int roleId;
        private string roleName;
        private string description;
        #endregion

        /// <summary>
        /// 获取或设置 角色ID
        /// </summary>
        public int RoleID
        {
            get { return roleId; }
            set { roleId = value; }
        }
        /// <summary>
        /// 获取或设置 角色名称
        /// </summary>
        public string RoleName
        {
            get { return roleName; }
            set { roleName = value; }
        }
        /// <summary>
        /// 获取或设置 角色说明
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Leaves RoleID at 0 and both strings null.
        /// </summary>
        public Role() { }

        /// <summary>
        ///  构造方法
        /// </summary>
        /// <param name="row"></param>
        public Role(DataRow row)
        {
            LoadFromRow(row);
        }
        #region 辅助方法
        /// <summary>
        /// The three columns and PersistStatus must exist in the row's table, or the indexer
        /// throws.
        /// </summary>
        protected void LoadFromRow(DataRow row)
        {
            if (!row["RoleID"].Equals(DBNull.Value))
                RoleID = Convert.ToInt32(row["RoleID"]);
            if (!row["RoleName"].Equals(DBNull.Value))
                RoleName = Convert.ToString(row["RoleName"]);
            if (!row["Description"].Equals(DBNull.Value))
                Description = Convert.ToString(row["Description"]);

            // Has no DBNull check: the row must hold a value that unboxes to EnumPersistStatus.
            PersistStatus = (EnumPersistStatus)row["PersistStatus"];

        }
        #endregion 
    }
}
