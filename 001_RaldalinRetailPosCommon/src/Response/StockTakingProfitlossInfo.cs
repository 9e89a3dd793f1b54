using Newtonsoft.Json;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// Flat stock-taking line row in which every scalar is kept as raw text, including quantities,
    /// prices and flags, so callers must parse them before doing arithmetic or comparisons.
    /// </summary>
    public class StockTakingProfitlossInfo
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public string no { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string storeName { get; set; }
        /// <summary>
        /// 提交人
        /// </summary>
        public string createUserName { get; set; }
        /// <summary>
        /// 审核人
        /// </summary>
        public string auditUserName { get; set; }

        /// <summary>
        /// 盘点ID
        /// </summary>
        public string inventoryId { get; set; }
        /// <summary>
        /// 商品Id
        /// </summary>
        public string productId { get; set; }
        /// <summary>
        /// 商品地址
        /// </summary>
        public string imageUrl { get; set; }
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
        /// 商品规格Id 
        /// </summary> 
        public string productSkuId { get; set; }
        /// <summary>
        /// 商品规格名称
        /// </summary>
        public string productSkuName { get; set; }
        /// <summary>
        /// 单位Id 
        /// </summary> 
        public string unitId { get; set; }
        /// <summary>
        /// 单位名称 
        /// </summary> 
        public string unit { get; set; }
        /// <summary>
        /// 批次号 
        /// </summary> 
        public string batchNo { get; set; }
        /// <summary>
        /// 生产日期 
        /// </summary> 
        public string productionDate { get; set; }
        /// <summary>
        /// 1清点 2盘点 
        /// </summary> 
        public string mode { get; set; }
        /// <summary>
        /// 1清点 2盘点
        /// </summary>
        public string modeName { get; set; }
        /// <summary>
        /// 账面数量 
        /// </summary> 
        public string stockNum { get; set; }
        /// <summary>
        /// 盘点数量 
        /// </summary> 
        public string inventoryNum { get; set; }
        /// <summary>
        /// 2.盘点后，商品有库存数据变化 
        /// </summary> 
        public string diffConfirm { get; set; }
        /// <summary>
        /// 是否盈亏确认 0未确认 1已确认
        /// </summary> 
        public string diffConfirmName { get; set; }
        /// <summary>
        /// The same fields are typed decimal, int and bool on StockTakingDetail. Here they stay
        /// strings, so a value the server sends in any form is kept as it arrives.
        /// </summary>
        public string sysPrice { get; set; }
        public string profitLossNumber { get; set; }
        public string profitLossAmount { get; set; }
        public string source { get; set; }
        public string isStockTaking { get; set; }
        /// <summary>
        /// Holds the raw JSON of the log array. ListLog parses it on demand.
        /// </summary>
        public object logs { get; set; }

        public string companyId { get; set; }
        public string createTime { get; set; }
        public string createUid { get; set; }
        public string updateTime { get; set; }
        public string updateUid { get; set; }
        public string id { get; set; }



        /// <summary>
        /// 返回型ListLog
        /// </summary>
        public List<StockTakingLog> ListLog
        {
            // Parses logs again on every read and returns a new list each time, so edits made to
            // the returned list are not kept.
            get
            {
                var result = new List<StockTakingLog>();
                // A null logs gives an empty list rather than null. Otherwise logs.ToString() must
                // produce JSON array text.
                if (logs != null)
                    return JsonConvert.DeserializeObject<List<StockTakingLog>>(logs.ToString());
                else
                    return result;
            }
        }

    }
}
