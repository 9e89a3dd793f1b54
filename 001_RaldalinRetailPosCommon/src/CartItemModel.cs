namespace Raldalin.RetailPos.Common
{
    #region Cart model

    /// <summary>
    /// 表示一项购物车商品
    /// </summary>
    public class CartItemModel
    {
        /// <summary>
        /// 商品Id
        /// </summary>
        public string ProductId { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodName { get; set; }

        /// <summary>
        /// 商品编号
        /// </summary>
        public string GoodCode { get; set; }

        /// <summary>
        /// 商品单价
        /// </summary>
        public decimal UnitPrice { get; set; }

        /// <summary>
        /// 计量单位
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        public decimal Qty { get; set; }

        /// <summary>
        /// 商品合计
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 商品类型
        /// </summary>
        public bool? ItemType { get; set; }

        /// <summary>
        /// These lower-case members sit outside the PascalCase naming of this class, so a
        /// serializer matching names exactly sees them as productSkuId, unitId and so on; renaming
        /// them changes the serialized names.
        /// </summary>
        public string productSkuId { get; set; }
        public string unitId { get; set; }
        public string batchNo { get; set; }
        public string productionDate { get; set; }
        public string expiryDate { get; set; }
    }


    #endregion
}
