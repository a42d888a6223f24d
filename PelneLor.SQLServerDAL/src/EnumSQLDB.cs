/*
 * Defines the enumerations the data access layer uses to pick a database provider and to tell
 * which persistence command an entity needs.
 */
namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum EnumNetDbType
    {
        /// <summary>
        /// Microsoft Sql Server
        /// </summary>
        Sql,
        /// <summary>
        /// Oracle
        /// </summary>
        Oracle,
        /// <summary>
        /// OLE DB
        /// </summary>
        OleDB,
    }

    /// <summary>
    /// 实体类状态：用于决定数据访问层在操作数据库时需要执行的指令
    /// </summary>
    public enum EnumPersistStatus
    {
        /// <summary>
        /// 新增状态
        /// </summary>
        New,
        /// <summary>
        /// 已加载、修改状态
        /// </summary>
        Update,
        /// <summary>
        /// Marks an entity whose row is to be removed, the third command next to insert and update.
        /// </summary>
        Delete
    }
}
