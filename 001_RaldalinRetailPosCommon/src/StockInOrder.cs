namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 盘点差异项信息
    /// </summary>
    public class SortProfitItemModel
    {
        /// <summary>
        /// 盘点单编号
        /// </summary>
        public string SortId { get; set; }
        /// <summary>
        /// 盘点单提交时间
        /// </summary>
        public string SortTime { get; set; }
        /// <summary>
        /// 商品编号
        /// </summary>
        public string GoodCode { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodName { get; set; }
        /// <summary>
        /// 生产批次
        /// </summary>
        public string Batch { get; set; }
        /// <summary>
        /// 生产日期
        /// </summary>
        public string ManuDate { get; set; }
        /// <summary>
        /// 库存数量
        /// </summary>
        public string StoreQty { get; set; }
        /// <summary>
        /// 盘点数量
        /// </summary>
        public string RealQty { get; set; }
        /// <summary>
        /// 盈亏数量(正整数:盘盈 负数:盘亏)
        /// </summary>
        public string ProfitQty { get; set; }
        /// <summary>
        /// 盘点盈亏金额(正整数:盘盈 负数:盘亏)
        /// </summary>
        public string ProfitAmount { get; set; }
        /// <summary>
        /// 核准人
        /// </summary>
        public string VerifyOp { get; set; }
    }
    /// <summary>
    /// 盘点单信息
    /// </summary>
    public class SortingInfoModel
    {
        /// <summary>
        /// 盘点个体
        /// </summary>
        public string Warehouse { get; set; }
        /// <summary>
        /// 盘点ID
        /// </summary>
        public string SortId { get; set; }
        /// <summary>
        /// 盘点提交时间
        /// </summary>
        public string SortTime { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string Op { get; set; }
        /// <summary>
        /// 核准人
        /// </summary>
        public string VerifyOp { get; set; }
    }
    /// <summary>
    /// 盘点明细状态
    /// </summary>
    public class SortingItemModel
    {
        /// <summary>
        /// 盘点Id
        /// </summary>
        public string SortId { get; set; }
        /// <summary>
        /// 盘点提交时间
        /// </summary>
        public string SortTime { get; set; }
        /// <summary>
        /// 盘点货位
        /// </summary>
        public string SortPlace { get; set; }
        /// <summary>
        /// 货位下商品条目数量
        /// </summary>
        public string SkuQty { get; set; }
        /// <summary>
        /// 盘点人
        /// </summary>
        public string Op { get; set; }
    }
    /// <summary>
    /// 盘点明细状态
    /// </summary>
    public class SortItemModel
    {
        /// <summary>
        /// 商品编号
        /// </summary>
        public string GoodCode { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodName { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }
        /// <summary>
        /// 生产批次
        /// </summary>
        public string Batch { get; set; }
        /// <summary>
        /// 生产日期
        /// </summary>
        public string ManuDate { get; set; }
        /// <summary>
        /// 库存数量
        /// </summary>
        public string StoreQty { get; set; }
        /// <summary>
        /// 实际数量
        /// </summary>
        public string ActQty { get; set; }
    }

}
