using System.Collections.Generic;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 销售商品
    /// </summary>
    public class ProductModel
    {
        /// <summary>
        /// 商品类型
        /// </summary>
        public EProductType ProductType { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// 条码
        /// </summary>
        public string BarCode { get; set; }

        /// <summary>
        /// 零售价
        /// </summary>
        public decimal SysPrice { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public string ImageUrl { get; set; }

        /// <summary>
        /// 规格类型
        /// </summary>
        public ESkuType SkuType { get; set; }

        /// <summary>
        /// 商品分类名称
        /// </summary>
        public string ProductCategoryName { get; set; }

        /// <summary>
        /// 品牌名称
        /// </summary>
        public string BrandName { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 商品Sku
        /// </summary>
        public List<ProductSkuModel> ProductSkus { get; set; }

        /// <summary>
        /// 商品规格
        /// </summary>
        public List<RealProductSpecificationModel> ProductProductSpecifications { get; set; }
    }
}
