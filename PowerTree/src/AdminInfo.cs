/*
 * Holds the logged-in administrator's identity and permissions as a serializable object.
 * AdministrorManager keeps it in session state, and PowerPass reads AdminPowerType and
 * AdminPowerList to decide access.
 */
using System;

namespace PowerTree
{
    /// <summary>
    /// 登录管理员信息（保存在会话中）
    /// </summary>
    [Serializable]
    public class AdminInfo
    {
        #region Model
        private int adminID;
        private string adminName;
        private string adminPowerType;
        /// <summary>
        /// Typed as object. PowerPass.HasModule treats it as a module list only when it is a
        /// List&lt;string&gt;, so any other value, or null, grants no module codes.
        /// </summary>
        private object adminPowerList;
        /// <summary>
        /// 管理员编号
        /// </summary>
        public int AdminID
        {
            set { adminID = value; }
            get { return adminID; }
        }
        /// <summary>
        /// 管理员登录名
        /// </summary>
        public string AdminName
        {
            set { adminName = value; }
            get { return adminName; }
        }
        /// <summary>
        /// 权限类型：逗号分隔的 PowerType 名称，"all" 为全部权限
        /// </summary>
        public string AdminPowerType
        {
            set { adminPowerType = value; }
            get { return adminPowerType; }
        }
        /// <summary>
        /// 详细权限：角色拥有的模块编码（PowerPass.PowerList 生成）
        /// </summary>
        public object AdminPowerList
        {
            set { adminPowerList = value; }
            get { return adminPowerList; }
        }
        #endregion Model
    }
}
