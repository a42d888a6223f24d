using PowerTree.PowerPanel;

namespace PowerTree
{
    /// <summary>
    /// 常用的权限类型常量
    /// </summary>
    public static class PowerControl
    {
        /// <summary>
        /// 查看页面
        /// </summary>
        public const PowerType Const_Power_PageView = PowerType.View;
        /// <summary>
        /// 添加数据
        /// </summary>
        public const PowerType Const_Power_AddData = PowerType.Create;
        /// <summary>
        /// 删除数据
        /// </summary>
        public const PowerType Const_Power_DelData = PowerType.Delete;
        /// <summary>
        /// 修改权限
        /// </summary>
        public const PowerType Const_Power_UpdatePower = PowerType.Modify;
    }
}
