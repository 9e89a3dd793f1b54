using System;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 获取入库单列表请求实体
    /// </summary>
    public class GetStockPagerListRequestModel : BaseRequestModel
    {
        /// <summary>
        /// 入库单来源
        /// </summary>
        public EStockInSource? StockInSource { get; set; }
        /// <summary>
        /// 入库单编号
        /// </summary>
        public string StockInOrderNo { get; set; }
        /// <summary>
        /// 入库单审批状态
        /// </summary>
        public EAuditState? AuditState { get; set; }
        /// <summary>
        /// 门店Id
        /// </summary>
        public long? StoreId { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? StartTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? EndTime { get; set; }
    }
}
