using System;

namespace PelneLor.TemplateAction
{
    /// <summary>
    /// 模板频道号：页面按 (频道, 类型) 在 YX_Templates 中取模板（Mo_Channel, Mo_Type）。
    /// 与页面直接写出的频道号一致：7 会员中心，8 圈子/其它，9 系统页面，2 团购。
    /// </summary>
    public static class FunctionActionXml
    {
        /// <summary>商品相关的系统页面（商品评论 9,4；缺货登记 9,7）</summary>
        public const int Goods = 9;
        /// <summary>圈子（Garrenix 页面）</summary>
        public const int Garrenix = 8;
        /// <summary>团购</summary>
        public const int TeamBuy = 2;
        /// <summary>系统页面的模板内容（找回密码 9,18）</summary>
        public const int TemplateContent = 9;
        /// <summary>会员中心的提示页面</summary>
        public const int Advertising = 7;
    }

    /// <summary>
    /// 模板分类与系统模板类型。
    /// </summary>
    public class PelneLorEnums
    {
        /// <summary>模板分类（频道）</summary>
        public enum TagClassify
        {
            会员中心 = 7,
            系统列表 = 9
        }

        /// <summary>系统模板类型</summary>
        public enum SystemTag
        {
            会员注册 = 5,
            产品搜索 = 15,
            按属性搜索 = 17
        }
    }
}
