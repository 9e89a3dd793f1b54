using Newtonsoft.Json;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// Row model for store goods listing; prices are decimal but UpdateTime is a string, unlike
    /// WebGoodManagerItemModel where UpdateTime is a DateTime.
    /// </summary>
    public class GoodManagerItemModel
    {
        #region store goods Data

        /// <summary>
        /// 图片地址
        /// </summary>
        public string ImageUrl { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 商品品牌
        /// </summary>
        public string Brand { get; set; }

        /// <summary>
        /// 商品条码
        /// </summary>
        public string BarCode { get; set; }

        /// <summary>
        /// 商品编号
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 分类
        /// </summary>
        public string Classify { get; set; }

        /// <summary>
        /// 所在区位
        /// </summary>
        public string Seat { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        public string UpdateTime { get; set; }

        /// <summary>
        /// 零售价
        /// </summary>
        public decimal RetailPrice { get; set; }

        /// <summary>
        /// 促销价
        /// </summary>
        public decimal PromotePrice { get; set; }

        /// <summary>
        /// 批发价
        /// </summary>
        public decimal WholesalePrice { get; set; }

        /// <summary>
        /// 成本价
        /// </summary>
        public decimal CostPrice { get; set; }

        /// <summary>
        /// 商品Id
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 海鲜码
        /// </summary>
        public string StockNum { get; set; }
        /// <summary>
        /// Lower-case members kept with the same names and types as those on CartItemModel, so
        /// values can be copied field by field between the two; changing a name or type here breaks
        /// that match.
        /// </summary>
        public string productSkuId { get; set; }
        public string unitId { get; set; }
        public string batchNo { get; set; }
        public string productionDate { get; set; }
        public string expiryDate { get; set; }
        #endregion
    }
}
