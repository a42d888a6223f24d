namespace PelneLor.IProfileDAL
{
    /// <summary>
    /// 用户配置（购物车、收藏）数据层接口；由ProfileDALFactory按ProfileDAL配置创建。
    /// </summary>
    public interface IYXShopProfileProvider
    {
    }
}
