namespace Raldalin.RetailPos.Common.Request
{
    /// <summary>
    /// 销售库存商品选择#18
    /// </summary>
    public class StockTakingDetailRequestModel
    {
        /// <summary>
        /// 门店id
        /// </summary>
        public long StoreId { get; set; }

        /// <summary>
        /// 盘点类型 0全部 1品类 2货柜 3条码
        /// </summary>
        public int Mode { get; set; }

        /// <summary>
        /// 盘点范围，盘点方式为条码商品传条码,品牌传品牌ID,比如传绿茶，苹果数据范围
        /// </summary>
        public string Target { get; set; }


        /// <summary>
        /// Target is read according to Mode: barcodes for mode 3, the range ids for the other
        /// modes.
        /// </summary>
        public string secret { get; set; }

    }
}
