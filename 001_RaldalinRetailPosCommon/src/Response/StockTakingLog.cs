namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// One scan or manual entry against a stock-taking detail. Every field is text, so mode
    /// ("1"/"2"), type ("1"/"2") and the quantities are compared and parsed as strings.
    /// </summary>
    public class StockTakingLog
    {
        /// <summary>
        /// 门店ID 
        /// </summary> 
        public string storeId { get; set; }
        /// <summary>
        /// 盘点ID 
        /// </summary> 
        public string inventoryId { get; set; }
        /// <summary>
        /// 盘点详情ID 
        /// </summary> 
        public string inventoryDetailId { get; set; }
        /// <summary>
        /// 商品ID 
        /// </summary> 
        public string productId { get; set; }
        /// <summary>
        /// 商品编码 
        /// </summary> 
        public string productCode { get; set; }
        /// <summary>
        /// 商品名称 
        /// </summary> 
        public string productName { get; set; }
        /// <summary>
        /// 平台条码 
        /// </summary> 
        public string barCode { get; set; }
        /// <summary>
        /// 商品规格ID 
        /// </summary> 
        public string productSkuId { get; set; }
        /// <summary>
        /// 商品规格名称 
        /// </summary> 
        public string productSkuName { get; set; }
        /// <summary>
        /// 单位ID 
        /// </summary> 
        public string unitId { get; set; }
        /// <summary>
        /// 单位名称 
        /// </summary> 
        public string unit { get; set; }
        /// <summary>
        /// 清点还是盘点 1清点 2盘点 
        /// </summary> 
        public string mode { get; set; }
        /// <summary>
        /// 扫码还是手动 1扫码 2手动 
        /// </summary> 
        public string type { get; set; }
        /// <summary>
        /// 盘点数量 
        /// </summary> 
        public string inventoryNum { get; set; }
        /// <summary>
        /// 变化的数量 
        /// </summary> 
        public string changeNum { get; set; }
        /// <summary>
        /// 盘点人 
        /// </summary> 
        public string inventoryUid { get; set; }
        /// <summary>
        /// 盘点人名称
        /// </summary>
        public string inventoryUserName { get; set; }
        /// <summary>
        /// 盘点时间 
        /// </summary> 
        public string inventoryTime { get; set; }
        /// <summary>
        /// 商户ID 
        /// </summary> 
        public string companyId { get; set; }
        /// <summary>
        /// 创建时间 
        /// </summary> 
        public string createTime { get; set; }
        /// <summary>
        /// 创建人 
        /// </summary> 
        public string createUid { get; set; }
        /// <summary>
        /// 更新时间 
        /// </summary> 
        public string updateTime { get; set; }
        /// <summary>
        /// 更新人 
        /// </summary> 
        public string updateUid { get; set; }
        /// <summary>
        /// 版本 
        /// </summary> 
        public string version { get; set; }
        /// <summary>
        /// Id
        /// </summary>
        public string id { get; set; }
    }
}
