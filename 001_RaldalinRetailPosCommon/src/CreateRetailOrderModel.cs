using System.Collections.Generic;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 创建零售订单请求
    /// </summary>
    public class CreateRetailOrderModel
    {
        /// <summary>
        /// 账单类型
        /// </summary>
        public EOrderBillType? BillType { get; set; }

        /// <summary>
        /// 是否抹零
        /// </summary>
        public bool IsWipeZero { get; set; }

        /// <summary>
        /// 会员信息
        /// </summary>
        public OrderMemberInfo Member { get; set; }

        /// <summary>
        /// 是否只计算（不创建订单）
        /// </summary>
        public bool IsCalculation { get; set; }

        /// <summary>
        /// 导购员uid
        /// </summary>
        public long? GuiderUid { get; set; }

        /// <summary>
        /// 商品明细
        /// </summary>
        public List<ShoppingCartItemRequestModel> Products { get; set; }

        /// <summary>
        /// 整单改价金额
        /// </summary>
        public decimal? ChangedAmount { get; set; }

        /// <summary>
        /// 支付方式id
        /// </summary>
        public long? PayWayGroupBaseId { get; set; }
    }
}
