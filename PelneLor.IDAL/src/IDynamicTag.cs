namespace PelneLor.IDAL
{
    /// <summary>
    /// 动态标签数据层接口（SQLServerDAL.DynamicTag实现；尚无成员）
    /// </summary>
    public interface IDynamicTag
    {
    }
}
