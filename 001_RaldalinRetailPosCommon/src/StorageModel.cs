namespace Raldalin.RetailPos.Common
{
    #region  商品入库统计模型
    /// <summary>
    /// 商品入库量统计模型
    /// </summary>
    public class StorageInItemModel
    {
        /// <summary>
        /// 入库单号
        /// </summary>
        public string OrderId { get; set; }

        /// <summary>
        /// 入库时间
        /// </summary>
        public string InTime { get; set; }

        /// <summary>
        /// 门店
        /// </summary>
        public string Shop { get; set; }

        /// <summary>
        /// 审核时间
        /// </summary>
        public string CheckTime { get; set; }

        /// <summary>
        /// 审核人
        /// </summary>
        public string CheckMan { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public string Qty { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string Op { get; set; }

        /// <summary>
        /// 供应商
        /// </summary>
        public string Provider { get; set; }
    }

    /// <summary>
    /// 商品退货出库
    /// </summary>
    public class StorageUnInItemModel
    {
        /// <summary>
        /// 出入库类型
        /// </summary>
        public string From { get; set; }

        /// <summary>
        /// 出入库单号
        /// </summary>
        public string OrderId { get; set; }

        /// <summary>
        /// 出入库时间
        /// </summary>
        public string OrderTime { get; set; }

        /// <summary>
        /// 门店
        /// </summary>
        public string Shop { get; set; }

        /// <summary>
        /// 移动数量
        /// </summary>
        public string Qty { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string Op { get; set; }

        /// <summary>
        /// 供应商
        /// </summary>
        public string Provider { get; set; }
    }
    #endregion
}
