using Raldalin.RetailPos.Common.Enums;
using System;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 交易订单报表请求实体
    /// </summary>
    public class GetSaleOrderReportRequestModel : BaseRequestModel
    {
        /// <summary>
        /// 订单销售方式
        /// </summary>
        public EOrderSaleType? SaleType { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary> 
        public long? StoreId { get; set; }
        /// <summary>
        /// 销售开始时间时间
        /// </summary>
        public DateTime? StartTime { get; set; }
        /// <summary>
        /// 销售结束时间时间
        /// </summary>
        public DateTime? EndTime { get; set; }
    }
}
