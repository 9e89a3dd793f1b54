namespace Raldalin.RetailPos.Common.Request
{
    /// <summary>
    /// 盘点盈亏查询参数
    /// </summary>
    public class StockTakingProfitlossRequestModel : StockTakingQueryRequestModel
    {
    }

    /// <summary>
    /// 盘点查询分页接口 #9
    /// </summary>
    public class StockTakingQueryRequestModel : BaseRequestModel
    {
        /// <summary>
        /// 盘点单号
        /// </summary>
        public string inventoryNo { get; set; }

        /// <summary>
        /// 门店id
        /// </summary>
        public string storeId { get; set; }

        /// <summary>
        /// 单据状态 0新建 1待审核 2审核不通过 3审核通过 
        /// </summary>
        public int? state { get; set; }

        /// <summary>
        /// 品名
        /// </summary>
        public string productName { get; set; }

        /// <summary>
        /// 审核人ID
        /// </summary>
        public string auditUid { get; set; }

        /// <summary>
        /// 创建时间【夏】
        /// </summary>
        public string createTimes { get; set; }
        /// <summary>
        /// 创建时间【秋】
        /// </summary>
        public string CreateTimes { get; set; }
        /// <summary>
        /// 有盈亏 true，false没有
        /// </summary>
        public bool? isDiff { get; set; }
        /// <summary>
        /// 关键字的类型
        /// </summary>
        public int keywordType { get; set; }
        /// <summary>
        /// 关键字
        /// </summary>
        public string keyword { get; set; }
    }
}
