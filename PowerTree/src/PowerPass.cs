/*
 * Decides whether the logged-in administrator, as returned by AdministrorManager.Get, may use a
 * module. An "all" entry in AdminPowerType, or an exact module code in AdminPowerList, always
 * passes. The two-argument check also passes when any comma-separated name in AdminPowerType has
 * the same number as the requested PowerType. PowerList builds the List<string> of codes that
 * HasModule looks for in AdminPowerList.
 */
using System;
using System.Collections.Generic;
using PowerTree.PowerPanel;

namespace PowerTree
{
    /// <summary>
    /// 管理员权限验证
    /// </summary>
    public class PowerPass
    {
        public PowerPass() { }

        #region 权限验证
        /// <summary>
        /// 登录的管理员是否可以操作模块 moduleCode（9 位：模块、页面、操作各 3 位）
        /// </summary>
        public static bool isPass(string moduleCode)
        {
            return HasModule(AdministrorManager.Get(), moduleCode);
        }

        /// <summary>
        /// 登录的管理员是否可以对模块 moduleCode 做 powerType 类操作：
        /// 全部权限、角色含该模块编码，或角色含该类型（一位数编码）时通过
        /// </summary>
        public static bool isPass(string moduleCode, PowerType powerType)
        {
            AdminInfo admin = AdministrorManager.Get();
            if (HasModule(admin, moduleCode))
            {
                return true;
            }
            // A null AdminPowerType becomes an empty string, which splits into one empty name that
            // is no enum member, so the loop grants nothing. Names are not trimmed and IsDefined
            // is case-sensitive, so " Delete" after a comma and a space does not match.
            foreach (string name in (admin.AdminPowerType ?? "").Split(','))
            {
                // Numbers are compared rather than names, so any alias matches: AdminPowerType
                // "Edit" passes a check for PowerType.Modify, since both are 4.
                if (Enum.IsDefined(typeof(PowerType), name) && (int)Enum.Parse(typeof(PowerType), name) == (int)powerType)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 同 isPass(string, PowerTree.PowerPanel.PowerType)
        /// </summary>
        public static bool isPass(string moduleCode, global::PowerPanel.PowerType powerType)
        {
            // The cast through int is correct only while both enums give each name the same
            // number.
            return isPass(moduleCode, (PowerType)(int)powerType);
        }
        #endregion

        /// <summary>
        /// 角色的详细权限（多位数的 OperateCode）转为模块编码列表
        /// </summary>
        public object PowerList(List<PelneLor.Model.Roles_Permissions> rolePermissions)
        {
            List<string> modules = new List<string>();
            foreach (PelneLor.Model.Roles_Permissions rp in rolePermissions)
            {
                // D9 left-pads to nine digits, so OperateCode 1002003 becomes "001002003" and can
                // equal a nine-character moduleCode.
                modules.Add(rp.OperateCode.ToString("D9"));
            }
            return modules;
        }

        /// <summary>
        /// 全部权限（AdminPowerType 含 "all"），或角色的详细权限含该模块编码
        /// </summary>
        private static bool HasModule(AdminInfo admin, string moduleCode)
        {
            // "all" must be a whole comma-separated entry: "admin,all" passes, while " all" and
            // "All" do not.
            if (!string.IsNullOrEmpty(admin.AdminPowerType) && Array.IndexOf(admin.AdminPowerType.Split(','), "all") >= 0)
            {
                return true;
            }
            List<string> modules = admin.AdminPowerList as List<string>;
            // The match is an exact, case-sensitive string comparison.
            return modules != null && modules.Contains(moduleCode);
        }
    }
}
