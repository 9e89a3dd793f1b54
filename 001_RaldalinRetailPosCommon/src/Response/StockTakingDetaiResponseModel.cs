using Newtonsoft.Json;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// Reply whose data is the bare array of detail rows.
    /// </summary>
    public class StockTakingDetaiResponseModel : BaseResponseModel
    {
        /// <summary>
        /// 返回型ListStockTakingDetail数据集合
        /// </summary>
        public List<StockTakingDetail> ListStockTakingDetail 
        {
            get
            {
                var result = new List<StockTakingDetail>();
                if (data != null)
                    return JsonConvert.DeserializeObject<List<StockTakingDetail>>(data.ToString());
                else
                    return result;
            }
        }

    }

    /// <summary>
    /// 盘点数据对象  详情
    /// </summary>
    public class StockTakingDetail
    {
        /// <summary>
        /// Starts as an empty list, so it is never null unless the JSON sets it to null.
        /// </summary>
        public List<string> listBatch { get; set; } = new List<string>();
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
        public int mode { get; set; }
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
        public bool diffConfirm { get; set; }
        /// <summary>
        /// 是否盈亏确认 0未确认 1已确认 
        /// </summary>
        public string diffConfirmName { get; set; }
        /// <summary>
        /// 系统售价 
        /// </summary>
        public decimal sysPrice { get; set; }
        /// <summary>
        /// 盈亏数量 
        /// </summary>
        public string profitLossNumber { get; set; }
        /// <summary>
        /// 盈亏金额 
        /// </summary>
        public string profitLossAmount { get; set; }
        /// <summary>
        /// 来源 1盘点首次添加 2清点首次添加 3追加
        /// </summary>
        public int source { get; set; }
        /// <summary>
        /// 是否盘点后库存数据变化 
        /// </summary>
        public bool isStockTaking { get; set; }
        /// <summary>
        /// 盘点的数据记录 
        /// </summary>
        public object logs { get; set; }
        /// <summary>
        /// 返回型ListStockTakingDetail
        /// </summary>
        public List<StockTakingLog> ListStockTakingDetail
        {
            // Parses logs on each access and returns a new list each time. Null logs gives an
            // empty list.
            get
            {
                var result = new List<StockTakingLog>();
                if (logs != null)
                    return JsonConvert.DeserializeObject<List<StockTakingLog>>(logs.ToString());
                else
                    return result;
            }
        }

        public string companyId { get; set; }
        public string createTime { get; set; }
        public string createUid { get; set; }
        public string updateTime { get; set; }
        public string updateUid { get; set; }
        public string id { get; set; }
    }
}
