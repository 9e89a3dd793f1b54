using Raldalin.RetailPos.Common.Enums;
using System;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 获取销售订单列表请求实体
    /// </summary>
    public class GetSaleOrderRequestModel : BaseRequestModel
    {
        /// <summary>
        /// 订单状态
        /// </summary>
        public EOrderState? State { get; set; }
        /// <summary>
        /// 门店id
        /// </summary>
        public long? StoreId { get; set; }
        /// <summary>
        /// 会员手机号
        /// </summary>
        public string MemberMobile { get; set; }
        /// <summary>
        /// 配送方式
        /// </summary>
        public EOrderDeliveryType? DeliveryMethod { get; set; }
        /// <summary>
        /// 销售类型
        /// </summary>
        public EOrderSaleProductType? SaleProductType { get; set; }
        /// <summary>
        /// Order type filter; null leaves it out.
        /// </summary>
        public EOrderType? Type { get; set; }
        /// <summary>
        /// 订单销售开始时间
        /// </summary>
        public DateTime? StartTime { get; set; }
        /// <summary>
        /// 订单销售结束时间
        /// </summary>
        public DateTime? EndTime { get; set; }
        /// <summary>
        /// 销售单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 会员ID
        /// </summary>
        public long? BuyerUid { get; set; }

        /// <summary>
        /// 订单销售方式
        /// </summary> 
        public EOrderSaleType SaleType { get; set; } = EOrderSaleType.Retail;
        /// <summary>
        /// 销售计算来源类型
        /// </summary>
        public EMachineType? MachineType { get; set; }
    }
}
