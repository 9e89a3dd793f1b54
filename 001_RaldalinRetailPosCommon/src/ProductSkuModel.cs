namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 商品Sku
    /// </summary>
    public class ProductSkuModel : BaseModel
    {
        public string BarCode { get; set; }
        public decimal SysPrice { get; set; }
    }
}
