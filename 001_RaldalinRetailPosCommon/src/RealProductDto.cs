using System.Collections.Generic;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 门店商品Dto
    /// </summary>
    public class GetPageListResponseModel : BaseModel
    {
        /// <summary>
        /// 商品来源
        /// </summary>
        public EProductSoure productSoure { get; set; }
        /// <summary>
        /// 商品来源
        /// </summary>
        public string productSoureName { get; set; }
        /// <summary>
        /// 商品类型
        /// </summary>
        public EProductType? ProductType { get; set; }
        /// <summary>
        /// 商品类型定
        /// </summary>
        public string productTypeName { get; set; }
        /// <summary>
        /// 条码
        /// </summary>
        public string productCode { get; set; }
        /// <summary>
        /// 条码
        /// </summary>
        public string barCode { get; set; }
        /// <summary>
        /// 条码集合
        /// </summary>
        public string barCodes { get; set; }
        /// <summary>
        /// 系统售价
        /// </summary>
        public decimal sysPrice { get; set; }
        /// <summary>
        /// 进价
        /// </summary>
        public decimal buyPrice { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string productName { get; set; }
        /// <summary>
        /// 图片路径
        /// </summary>
        public string imageUrl { get; set; }
        /// <summary>
        /// sku类型
        /// </summary>
        public string skuType { get; set; }
        /// <summary>
        /// sku类型名称
        /// </summary>
        public string skuTypeName { get; set; }

        /// <summary>
        /// 平台商品分类
        /// </summary>
        public string productCategoryName { get; set; }


        /// <summary>
        /// 条码
        /// </summary>
        public string itemNo { get; set; }
        /// <summary>
        /// 商品品牌
        /// </summary>
        public string brandName { get; set; }
        /// <summary>
        /// 单位名称
        /// </summary>
        public string unitName { get; set; }
        /// <summary>
        /// 是否启用
        /// </summary>
        public bool state { get; set; }
        /// <summary>
        /// 企业Id
        /// </summary>
        public string companyId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string createTime { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string createUid { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public string updateTime { get; set; }
        /// <summary>
        /// 更新人
        /// </summary>
        public string updateUid { get; set; }
        /// <summary>
        /// 库存数量
        /// </summary>
        public string stockNum { get; set; }
        public string containerNo { get; set; }
    }

    /// <summary>
    /// 门店商品Dto（pos端）
    /// </summary>
    public class GetSalePageListResponseModel : BaseModel
    {
        /// <summary>
        /// 门店id
        /// </summary>
        public long StoreId { get; set; }

        /// <summary>
        /// 商品来源
        /// </summary>
        public EProductSoure ProductSoure { get; set; }
        /// <summary>
        /// 商品来源
        /// </summary>
        public string ProductSoureName { get; set; }
        /// <summary>
        /// 商品类型
        /// </summary>
        public EProductType ProductType { get; set; }
        /// <summary>
        /// 商品类型定
        /// </summary>
        public string ProductTypeName { get; set; }
        /// <summary>
        /// 条码
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// 条码
        /// </summary>
        public string BarCode { get; set; }
        /// <summary>
        /// 条码集合
        /// </summary>
        public string BarCodes { get; set; }
        /// <summary>
        /// 系统售价
        /// </summary>
        public decimal SysPrice { get; set; }
        /// <summary>
        /// 进价
        /// </summary>
        public decimal BuyPrice { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// 图片路径
        /// </summary>
        public string ImageUrl { get; set; }
        /// <summary>
        /// 简拼（用户pos端检索使用）
        /// </summary>
        public string JianPin { get; set; }
        /// <summary>
        /// sku类型
        /// </summary>
        public ESkuType SkuType { get; set; }
        /// <summary>
        /// sku类型名称
        /// </summary>
        public string SkuTypeName { get; set; }

        /// <summary>
        /// 平台商品分类
        /// </summary>
        public long PlatProductCategoryId { get; set; }
        /// <summary>
        /// 平台商品分类
        /// </summary>
        public string PlatProductCategoryName { get; set; }

        /// <summary>
        /// 平台商品分类
        /// </summary>
        public string ProductCategoryName { get; set; }

        /// <summary>
        /// 分类Id
        /// </summary>
        public long ProductCategoryId { get; set; }

        /// <summary>
        /// 条码
        /// </summary>
        public string ItemNo { get; set; }
        /// <summary>
        /// 库存上线
        /// </summary>
        public decimal UpperLimit { get; set; }
        /// <summary>
        /// 库存下限
        /// </summary>
        public decimal LowerLimit { get; set; }
        /// <summary>
        /// 商品品牌Id
        /// </summary>
        public long? BrandId { get; set; }

        /// <summary>
        /// 商品品牌
        /// </summary>
        public string BrandName { get; set; }
        /// <summary>
        /// 省id
        /// </summary>
        public long? ProvinceId { get; set; }
        /// <summary>
        /// 市id
        /// </summary>
        public long? CityId { get; set; }
        /// <summary>
        /// 单位Id
        /// </summary>
        public long UnitId { get; set; }
        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }
        /// <summary>
        /// 包装单位Id
        /// </summary>
        public long BigUnitId { get; set; }
        /// <summary>
        /// 包装单位名称
        /// </summary>
        public string BigUnitName { get; set; }
        /// <summary>
        /// 单位换算比例
        /// </summary>
        public decimal UnitConvertRate { get; set; }
        /// <summary>
        /// 保质期
        /// </summary>
        public decimal? ExpirationDate { get; set; }
        /// <summary>
        /// 保质期单位
        /// </summary>
        public ExpirationDateUnit? ExpirationDateUnit { get; set; }
        /// <summary>
        /// 保质期单位名称
        /// </summary>
        public string ExpirationDateUnitName { get; set; }
        /// <summary>
        /// 库存比
        /// </summary>
        public decimal StockRate { get; set; }
        /// <summary>
        /// 销售比
        /// </summary>
        public decimal SaleRate { get; set; }

        /// <summary>
        /// 是否组合商品/关联商品
        /// </summary>
        public bool IsRelationship { get; set; }
        /// <summary>
        /// 禁用状态
        /// </summary>
        public bool State { get; set; }
        /// <summary>
        /// 是否允许退货
        /// </summary>
        public bool IsAllowReturn { get; set; }
        /// <summary>
        /// 允许退货天数
        /// </summary>
        public int AllowReturnDay { get; set; }
        /// <summary>
        /// 是否允许换货
        /// </summary>
        public bool IsAllowChange { get; set; }
        /// <summary>
        /// 允许换货天数
        /// </summary>
        public int AllowChangeDay { get; set; }
        /// <summary>
        /// 是否管理批次
        /// </summary>
        public bool IsBatch { get; set; }
        /// <summary>
        /// 是否管理生产日期
        /// </summary>
        public bool IsProductionDate { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 本地门店商品主供应商id
        /// </summary>
        public long? SupplierId { get; set; }
        /// <summary>
        /// 商品图片集合
        /// </summary>
        public List<AttachmentModel> Attachments { get; set; }

        /// <summary>
        /// 商品Sku集合/统一规格商品
        /// </summary>
        public List<ProductSkuModel> ProductSkus { get; set; }
        /// <summary>
        /// 商品包装规格Sku集合/多规格商品
        /// </summary>
        public List<ProductSkuModel> ProductPackSkus { get; set; }

        /// <summary>
        /// 商品价格属性集合/PF008-付费自选-可选配件
        /// </summary>
        public List<ProductPropertyValModel> ProductPropertyVals { get; set; }

        /// <summary>
        /// 组合商品集合
        /// </summary>
        public List<ProductGroupDetailModel> ProductGroupDetails { get; set; }

        /// <summary>
        /// 商品包装规格集合
        /// </summary>
        public List<RealProductSpecificationModel> ProductProductSpecifications { get; set; }


        /// <summary>
        /// 一级商品分类
        /// </summary>
        public long FirstProductCategoryId { get; set; }
    }
}
