using System;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 门店入仓单分页接口返回值实体类
    /// </summary>
    public class GetStockPagerListResponseModel : BaseModel
    {
        /// <summary>
        /// 门店Id
        /// </summary>
        public long StoreId { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string StoreName { get; set; }
        /// <summary>
        /// 入库单号
        /// </summary>
        public string StockInOrderNo { get; set; }
        /// <summary>
        /// 入库来源类型
        /// </summary>
        public EStockInSource Source { get; set; }
        /// <summary>
        /// 入库来源类型
        /// </summary>
        public string SourceName { get; set; }
        /// <summary>
        /// 关联表Id
        /// </summary>
        public long? RelatedId { get; set; }
        /// <summary>
        /// 关联单号
        /// </summary>
        public string RelatedNo { get; set; }
        /// <summary>
        /// 审核日期
        /// </summary>
        public DateTime? AuditTime { get; set; }
        /// <summary>
        /// 审核状态
        /// </summary>
        public EAuditState AuditState { get; set; }
        /// <summary>
        /// 审核状态名称
        /// </summary>
        public string AuditStateName { get; set; }
        /// <summary>
        /// 审核备注
        /// </summary>
        public string AuditNote { get; set; }
        /// <summary>
        /// 审核人id
        /// </summary>
        public long? AuditUid { get; set; }
        /// <summary>
        /// 审核人名称
        /// </summary>
        public string AuditUserName { get; set; }
        /// <summary>
        /// 总数量
        /// </summary>
        public decimal TotalCount { get; set; }
        /// <summary>
        /// 总金额
        /// </summary>
        public decimal TotalAmount { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 创建人姓名
        /// </summary>
        public string CreateUserName { get; set; }
        /// <summary>
        /// 入库单详情
        /// </summary>
        public List<StockInOrderDetailModel> StockInOrderDetails { get; set; }
    }
    /// <summary>
    /// One line of a stock-in order. StockInOrderId points back to the parent order, and Amount is
    /// stored as it arrives rather than worked out from Price and ProductNum here. UnitConvertRate
    /// relates UnitId to another unit, for example 12 when one box holds 12 pieces. ProductNum may
    /// be fractional because it is a decimal. Nullable fields such as ProductionDate stay null when
    /// no value was given.
    /// </summary>
    public class StockInOrderDetailModel : BaseModel
    {
        /// <summary>
        /// 入库单Id
        /// </summary>
        public long StockInOrderId { get; set; }
        /// <summary>
        /// 商品sku Id
        /// </summary>
        public long ProductSkuId { get; set; }
        /// <summary>
        /// 商品id
        /// </summary>
        public long ProductId { get; set; }
        /// <summary>
        /// 批次号
        /// </summary>
        public string BatchNo { get; set; }
        /// <summary>
        /// 生成日期
        /// </summary>
        public DateTime? ProductionDate { get; set; }
        /// <summary>
        /// 条码
        /// </summary>
        public string BarCode { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        public decimal ProductNum { get; set; }
        /// <summary>
        /// 单位转换率
        /// </summary>
        public decimal UnitConvertRate { get; set; }
        /// <summary>
        /// 单位id
        /// </summary>
        public long UnitId { get; set; }
        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// 商品多规格名称
        /// </summary>
        public string ProductSkuName { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 赠品标志
        /// </summary>
        public bool IsGift { get; set; }
    }
}
