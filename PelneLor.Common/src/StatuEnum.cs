/*
 * Groups the status enums for orders, payments and logistics and the money source of member
 * records. The numeric values are what is stored, so existing numbers must keep their meaning.
 * Member names are shown as text, so renaming one changes what users see.
 */
namespace PelneLor.Common
{
    /// <summary>
    /// 订单、付款、物流状态和款项来源；数值存入订单表，页面以状态名显示
    /// </summary>
    public class StatuEnum
    {
        /// <summary>
        /// 订单状态
        /// </summary>
        public enum OrderStatu
        {
            等待处理 = 0,
            已确定 = 1,
            处理中 = 2,
            未发货 = 3,
            已确认收货 = 4,
            已评论 = 5,
            订单已取消 = 6,
            退款 = 7
        }

        /// <summary>
        /// 付款状态
        /// </summary>
        public enum PaymentStatu
        {
            未付款 = 0,
            部分付款 = 1,
            已付款 = 2,
            退一部分设置 = 3,
            以退设置 = 4
        }

        /// <summary>
        /// 物流状态
        /// </summary>
        public enum OgisticsStatus
        {
            未处理 = 0,
            备货中 = 1,
            有货 = 2,
            部分发货 = 3,
            通知收货 = 4,
            已收货 = 5,
            已退货 = 6
        }

        /// <summary>
        /// 款项来源（会员收支记录）
        /// </summary>
        public enum RemitJoinMode
        {
            Bank = 1,
            退款 = 2,
            现金 = 3,
            /// <summary>
            /// bankRemit has the same value 1 as Bank, so the two compare equal, and ToString on
            /// that value may give either name.
            /// </summary>
            bankRemit = Bank
        }
    }
}
