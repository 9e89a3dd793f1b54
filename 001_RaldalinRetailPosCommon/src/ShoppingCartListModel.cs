namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 挂单商品显示行
    /// </summary>
    public class ShoppingCartListModel
    {
        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodName { get; set; }

        /// <summary>
        /// 条码
        /// </summary>
        public string BarCode { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Num { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price { get; set; }
    }
}
