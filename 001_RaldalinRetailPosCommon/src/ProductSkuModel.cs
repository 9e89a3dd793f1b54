/*
 * Describes one SKU of a product, as listed in ProductModel.ProductSkus: its barcode, retail
 * price, stock, image and unit, plus the spec value ids that pick out its combination.
 */
namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 商品Sku
    /// </summary>
    public class ProductSkuModel : BaseModel
    {
        public string BarCode { get; set; }
        public decimal SysPrice { get; set; }

        /// <summary>
        /// 规格值id，按商品规格的顺序以逗号连接，如 "11,21"
        /// </summary>
        public string SkuPropertyValId { get; set; }

        /// <summary>
        /// 库存
        /// </summary>
        public decimal StockNum { get; set; }

        public string ImageUrl { get; set; }

        public string UnitName { get; set; }
    }
}
