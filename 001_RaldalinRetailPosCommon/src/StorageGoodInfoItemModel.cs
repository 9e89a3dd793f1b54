namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 商品入库统计，入库商品明细数据
    /// </summary>
    public class StorageGoodInfoItemModel
    {
        /// <summary>
        /// 商品编号
        /// </summary>
        public string GoodCode { get; set; }

        /// <summary>
        /// 商品信息
        /// </summary>
        public string GoodInfo { get; set; }

        /// <summary>
        /// 生产日期
        /// </summary>
        public string ManuDate { get; set; }

        /// <summary>
        /// 入库数量
        /// </summary>
        public string Qty { get; set; }

        /// <summary>
        /// 计量单位
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// 入库价格
        /// </summary>
        public string InPrice { get; set; }

        /// <summary>
        /// 备注信息
        /// </summary>
        public string Tip { get; set; }

        /// <summary>
        /// 合计
        /// </summary>
        public string TotalAmount { get; set; }
    }
}
