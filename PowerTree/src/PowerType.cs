/*
 * Defines the operation types as an enum whose many alias names share eight numeric values. It
 * repeats the same enum as a nested type of a global static class PowerPanel. Because PowerPass
 * compares types by number, an alias stored in a role's AdminPowerType matches every other alias
 * of that value.
 */
namespace PowerTree.PowerPanel
{
    /// <summary>
    /// 操作权限类型。数值是 PelneLor_Roles_Permissions.OperateCode 中一位数的类型编码：
    /// 1 添加，2 查看，3 删除，4 修改，5 审核，6 其他操作，7 退货，8 自定义；同一类的名称取同一数值。
    /// </summary>
    public enum PowerType
    {
        /// <summary>
        /// Equal-valued names are interchangeable: Enum.Parse of "xg" and of "Edit" both give 4.
        /// Enum.ToString on a shared value may return any of its names, so compare numbers, not
        /// names.
        /// </summary>
        Create = 1, create = 1, Add = 1, add = 1, Append = 1, apd = 1, AddModify = 1, AddPower = 1, Setting = 1, ly = 1, 新增 = 1, 增加 = 1, 添加权限 = 1, 对外权限 = 1,
        View = 2, view = 2, Read = 2, read = 2, Look = 2, Visit = 2, see = 2, ck = 2, Inquire = 2, SELECT = 2, U = 2, ViewPower = 2, PowerList = 2, NotModify = 2, 查看 = 2, 查看权限 = 2, 取页面数据 = 2, 内外权限 = 2,
        Delete = 3, delete = 3, DELETE = 3, delete_ = 3, Del = 3, del = 3, D = 3, sc = 3, DeleteModify = 3, DeletePower = 3, 删除 = 3, 删除数据 = 3, 删除权限 = 3,
        Modify = 4, modify = 4, Edit = 4, edit = 4, EDIT = 4, Update = 4, update = 4, xg = 4, write = 4, ModifyPower = 4, 修改 = 4, 编辑权限 = 4, 读写 = 4, 对内权限 = 4,
        Audit = 5, Check = 5, check = 5, locked = 5, GREED = 5, 允许 = 5,
        其他 = 6, Use = 6, B = 6, 复制 = 6, Recover = 6, 还原权限 = 6, Retrieve = 6, StartupOrStop = 6, 管理 = 6,
        退货 = 7,
        CustomPower8 = 8
    }
}

/// <summary>
/// 与 PowerTree.PowerPanel.PowerType 相同的权限类型，供只引用 PowerTree 命名空间而写 PowerPanel.PowerType.X 的页面使用。
/// </summary>
public static class PowerPanel
{
    /// <summary>
    /// Must keep the same names and numbers as PowerTree.PowerPanel.PowerType. PowerPass converts
    /// between the two enums by casting the number, so a value added to only one enum would map to
    /// an unnamed value of the other.
    /// </summary>
    public enum PowerType
    {
        Create = 1, create = 1, Add = 1, add = 1, Append = 1, apd = 1, AddModify = 1, AddPower = 1, Setting = 1, ly = 1, 新增 = 1, 增加 = 1, 添加权限 = 1, 对外权限 = 1,
        View = 2, view = 2, Read = 2, read = 2, Look = 2, Visit = 2, see = 2, ck = 2, Inquire = 2, SELECT = 2, U = 2, ViewPower = 2, PowerList = 2, NotModify = 2, 查看 = 2, 查看权限 = 2, 取页面数据 = 2, 内外权限 = 2,
        Delete = 3, delete = 3, DELETE = 3, delete_ = 3, Del = 3, del = 3, D = 3, sc = 3, DeleteModify = 3, DeletePower = 3, 删除 = 3, 删除数据 = 3, 删除权限 = 3,
        Modify = 4, modify = 4, Edit = 4, edit = 4, EDIT = 4, Update = 4, update = 4, xg = 4, write = 4, ModifyPower = 4, 修改 = 4, 编辑权限 = 4, 读写 = 4, 对内权限 = 4,
        Audit = 5, Check = 5, check = 5, locked = 5, GREED = 5, 允许 = 5,
        其他 = 6, Use = 6, B = 6, 复制 = 6, Recover = 6, 还原权限 = 6, Retrieve = 6, StartupOrStop = 6, 管理 = 6,
        退货 = 7,
        CustomPower8 = 8
    }
}
