using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// One page of sale-area products. data holds a JSON array of full product records.
    /// </summary>
    public class SalePagerDataResponseModel : BaseHeadResponseModel
    {
        /// <summary>
        /// Sort order sent back with the page. No shown code reads it.
        /// </summary>
        public string order { get; set; }

        /// <summary>
        /// 销售区商品集合
        /// </summary>
        public List<GoodManagerItemModel> ListProduct
        {
            // Maps each product record onto a GoodManagerItemModel row for the product management
            // grid.
            get
            {
                // An empty list, not null, is returned when there is no data.
                List<GoodManagerItemModel> Listtem = new List<GoodManagerItemModel>();
                if (data == null) return Listtem;
                // data.ToString() must give JSON array text. An object or other value makes
                // JArray.Parse throw.
                JArray ListSale = JArray.Parse(data.ToString());
                // Items are handled in server order, and one grid row is made per product.
                foreach (var item in ListSale)
                {
                    // Each element is deserialized on its own, so a single bad element stops the
                    // whole list with an exception.
                    SalePagerProductResponseModel model = JsonConvert.DeserializeObject<SalePagerProductResponseModel>(item.ToString());
                    // Status shows 在售中 when state is true and 已下架 when it is false. productSkuId
                    // is taken from the first SKU of the product.
                    GoodManagerItemModel goodInfo = new GoodManagerItemModel
                    {
                        ProductName = model.productName,
                        Brand = model.brandName,
                        BarCode = model.barCode,
                        ProductCode = model.productCode,
                        Status = model.state ? "在售中" : "已下架",
                        Unit = model.unitName,
                        Classify = model.productCategoryName,
                        RetailPrice = model.sysPrice,
                        CostPrice = model.buyPrice,
                        UpdateTime = model.updateTime,
                        ImageUrl=model.imageUrl,
                        id=model.id,
                        StockNum= model.stockNum,
                        productSkuId = model.ListProductSku != null && model.ListProductSku.Count > 0 ? model.ListProductSku[0].id : null,
                        unitId = model.unitId

                    };
                    // Rows keep the order of the source array.
                    Listtem.Add(goodInfo);
                }
                return Listtem;
            }

        } 
        /// <summary>
        /// 销售区商品集合
        /// </summary>
        public List<SalePagerProductResponseModel> ListSaleProduct
        {
            // The same data without the mapping to grid rows, for callers that need every field of
            // the product.
            get
            {
                List<SalePagerProductResponseModel> list = new List<SalePagerProductResponseModel>();
                if (data == null) return list;
                // This also expects data to be array text. A JSON null literal gives null instead
                // of a list.
                list = JsonConvert.DeserializeObject<List<SalePagerProductResponseModel>>(data.ToString());
                return list;
            }

        }
    }

    /// <summary>
    /// 规格值
    /// </summary>
    public class SalePagerProductSpecificationValResponseModel
    {
        /// <summary>
        /// 规格类型ID
        /// </summary>
        public string specificationId { get; set; }
        /// <summary>
        /// 规格值名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 规格类别(color-颜色 normal-普通)
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// 显示值(值为 颜色代码)
        /// </summary>
        public string value { get; set; }        
        /// <summary>
        /// Record id of the specification value.
        /// </summary>
        public string id { get; set; }

    }

    /// <summary>
    /// 规格
    /// </summary>
    public class SalePagerProductSpecificationResponseModel
    {
        /// <summary>
        /// 规格Id
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 规格名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 是否自定义规格值(true:是 false:否)
        /// </summary>
        public bool anotherName { get; set; }

        /// <summary>
        /// 规格值列
        /// </summary>
        public object specificationVals { get; set; }

        /// <summary>
        /// Values of this specification. The result is an empty list when specificationVals is
        /// null, and it is parsed again on each read.
        /// </summary>
        public List<SalePagerProductSpecificationValResponseModel>  ListProductSpecification
        {
            get
            {
                List<SalePagerProductSpecificationValResponseModel> list = new List<SalePagerProductSpecificationValResponseModel>();
                if (specificationVals == null) return list;
                // specificationVals.ToString() must give JSON array text for this to succeed.
                list = JsonConvert.DeserializeObject<List<SalePagerProductSpecificationValResponseModel>>(specificationVals.ToString());
                return list;
            }
        }
    }
    /// <summary>
    /// 组合品
    /// </summary>
    public class SalePagerProductGroupDetailsResponseModel
    {
        /// <summary>
        /// Product and SKU of one part of a combination product.
        /// </summary>
        public string productId { get; set; }
        public string productSkuId { get; set; }
        /// <summary>
        /// Flags one part of the combination as main. No shown code reads it.
        /// </summary>
        public bool isMain { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string productCode { get; set; }
        /// <summary>
        /// 条形码
        /// </summary>
        public string barCode { get; set; }
        public string productName { get; set; }
        public string productSkuName { get; set; }
        /// <summary>
        /// Quantity, unit and price are kept as strings as sent, so callers must parse them before
        /// doing any arithmetic.
        /// </summary>
        public string productNum { get; set; }
        public string unitId { get; set; }
        public string unitName { get; set; }
        public string sysPrice { get; set; }
        public string remark { get; set; }
        /// <summary>
        /// Carried as sent and not read by any shown code.
        /// </summary>
        public string kid { get; set; }
        /// <summary>
        /// 公司ID
        /// </summary>
        public string companyId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string createTime { get; set; }
        /// <summary>
        /// 创建人Uid
        /// </summary>
        public string createUid { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public string updateTime { get; set; }
        /// <summary>
        /// 更新人Uid
        /// </summary>
        public string updateUid { get; set; }
        /// <summary>
        /// Record id of the combination part.
        /// </summary>
        public string id { get; set; }
    }

    /// <summary>
    /// 属性
    /// </summary>
    public class SalePagerProductPropertyValResponseModel
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public string productId { get; set; }
        /// <summary>
        /// 商品属性ID
        /// </summary>
        public string productPropertyId { get; set; }
        /// <summary>
        /// 属性名称
        /// </summary>
        public string propertyName { get; set; }
        /// <summary>
        /// 属性值
        /// </summary>
        public string propertyVal { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// Carried as sent and not read by any shown code.
        /// </summary>
        public string kid { get; set; }
        /// <summary>
        /// 公司ID
        /// </summary>
        public string companyId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string createTime { get; set; }
        /// <summary>
        /// 创建人Uid
        /// </summary>
        public string createUid { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public string updateTime { get; set; }
        /// <summary>
        /// 更新人Uid
        /// </summary>
        public string updateUid { get; set; }
        /// <summary>
        /// Record id of the property value.
        /// </summary>
        public string id { get; set; }
    }
    /// <summary>
    /// 打包品
    /// </summary>
    public class SalePagerProductPackSkuResponseModel
    {
        /// <summary>
        /// 商品规格类型(1-正常品 2-拆零品 3-称重品 4-组合品)
        /// </summary>
        public string productSkuType { get; set; }
        /// <summary>
        /// 商品ID
        /// </summary>
        public string productId { get; set; }
       
        /// <summary>
        /// 商品编码
        /// </summary>
        public string productCode { get; set; }
        /// <summary>
        /// 条形码
        /// </summary>
        public string barCode { get; set; }
        /// <summary>
        /// 条形码集合
        /// </summary>
        public string barCodes { get; set; }
        /// <summary>
        /// 规格名称
        /// </summary>
        public string productSkuName { get; set; }

        /// <summary>
        /// 规格属性(规格属性JSON格式，跟实体无任何关系，用于保存成JSON，获得JSON字符串，再保存到数据库)
        /// </summary>
        public string skuPropertyInfo { get; set; }
        /// <summary>
        /// 规格属性名、值(规格属性名:值，多个以逗号隔离，可查询用)
        /// </summary>
        public string skuPropertyValid { get; set; }
        /// <summary>
        /// 售价
        /// </summary>
        public string sysPrice { get; set; }
        /// <summary>
        /// 进价
        /// </summary>
        public string buyPrice { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// 单位ID
        /// </summary>
        public string unitId { get; set; }
        /// <summary>
        /// 单位名称
        /// </summary>
        public string unitName { get; set; }
        /// <summary>
        /// 单位换算率：非销售单位数/销售单位数（比如：1斤=500克，斤为销售单位，则换算率=500/1=500；如果克为销售单位，则换算率=1/500=0.002）
        /// </summary>
        public string unitConvertRate { get; set; }
        /// <summary>
        /// 规格名集合
        /// </summary>
        public string specificationNames { get; set; }
        /// <summary>
        /// 规格值集合
        /// </summary>
        public string specificationVals { get; set; }
        /// <summary>
        /// 会员价
        /// </summary>
        public string memberPrice { get; set; }

        /// <summary>
        /// 批发价
        /// </summary>
        public string wholesalePrice { get; set; }
        /// <summary>
        /// 库存数量
        /// </summary>
        public string stockNum { get; set; }
        /// <summary>
        /// Carried as sent and not read by any shown code.
        /// </summary>
        public string kid { get; set; }
        /// <summary>
        /// 公司ID
        /// </summary>
        public string companyId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>

        public string createTime { get; set; }
        /// <summary>
        /// 创建人Uid
        /// </summary>
        public string createUid { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public string updateTime { get; set; }
        /// <summary>
        /// 更新人Uid
        /// </summary>
        public string updateUid { get; set; }

        /// <summary>
        /// Record id of the pack SKU. Unlike the main SKU model, its specification fields are plain
        /// strings.
        /// </summary>
        public string id { get; set; }
    }

    /// <summary>
    /// 商品规格
    /// </summary>
    public class SalePagerProductSkuResponseModel
    {
        /// <summary>
        /// 商品规格类型(1-正常品 2-拆零品 3-称重品 4-组合品)
        /// </summary>
        public string productSkuType { get; set; }
        /// <summary>
        /// 商品ID
        /// </summary>
        public string productId { get; set; }
        /// <summary>
        /// 图片
        /// </summary>
        public string imageUrl { get; set; }
        /// <summary>
        /// 商品规格ID
        /// </summary>
        public string productSkuId { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string productName { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string productCode { get; set; }
        /// <summary>
        /// 条形码
        /// </summary>
        public string barCode { get; set; }
        /// <summary>
        /// 条形码集合
        /// </summary>
        public string barCodes { get; set; }
        /// <summary>
        /// 规格名称
        /// </summary>
        public string productSkuName { get; set; }

        /// <summary>
        /// 规格属性(规格属性JSON格式，跟实体无任何关系，用于保存成JSON，获得JSON字符串，再保存到数据库)
        /// </summary>
        public string skuPropertyInfo { get; set; }
        /// <summary>
        /// 规格属性名、值(规格属性名:值，多个以逗号隔离，可查询用)
        /// </summary>
        public string skuPropertyValid { get; set; }
        /// <summary>
        /// 售价
        /// </summary>
        public string sysPrice { get; set; }

        /// <summary>
        /// 进价
        /// </summary>
        public string buyPrice { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// 单位ID
        /// </summary>
        public string unitId { get; set; }
        /// <summary>
        /// 单位名称
        /// </summary>
        public string unitName { get; set; }
        /// <summary>
        /// 单位换算率：非销售单位数/销售单位数（比如：1斤=500克，斤为销售单位，则换算率=500/1=500；如果克为销售单位，则换算率=1/500=0.002）
        /// </summary>
        public string unitConvertRate { get; set; }
        /// <summary>
        /// 规格名集合
        /// </summary>
        public object specificationNames { get; set; }
        /// <summary>
        /// 规格值集合
        /// </summary>
        public object specificationVals { get; set; }
        /// <summary>
        /// 会员价
        /// </summary>
        public string memberPrice { get; set; }

        /// <summary>
        /// 批发价
        /// </summary>
        public string wholesalePrice { get; set; }
        /// <summary>
        /// 库存数量
        /// </summary>
        public string stockNum { get; set; }
        /// <summary>
        /// Carried as sent and not read by any shown code.
        /// </summary>
        public string kid { get; set; }
        /// <summary>
        /// 公司ID
        /// </summary>
        public string companyId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        
        public string createTime { get; set; }
        /// <summary>
        /// 创建人Uid
        /// </summary>
        public string createUid { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public string updateTime { get; set; }
        /// <summary>
        /// 更新人Uid
        /// </summary>
        public string updateUid { get; set; }

        /// <summary>
        /// This id is what the sale-area mapping stores as productSkuId.
        /// </summary>
        public string id { get; set; }



        /// <summary>
        /// 规格名集合
        /// </summary>
        public List<string> ListSpecificationName
        {
            // Expects a JSON array of strings. The result is an empty list when specificationNames
            // is null.
            get
            {
                List<string> list = new List<string>();
                if (specificationNames == null) return list;
                list = JsonConvert.DeserializeObject<List<string>>(specificationNames.ToString());
                return list;
            }
        }
        /// <summary>
        /// 规格值集合
        /// </summary>
        public List<string> ListSpecificationVal
        {
            // Expects a JSON array of strings. Its positions are expected to line up with
            // ListSpecificationName.
            get
            {
                List<string> list = new List<string>();
                if (specificationVals == null) return list;
                list = JsonConvert.DeserializeObject<List<string>>(specificationVals.ToString());
                return list;
            }
        }


    }
    /// <summary>
    /// One attachment of a product. relatedId points to the owning record.
    /// </summary>
    public class SalePagerProductAttachmentResponseModel
    {
        /// <summary>
        /// Attachment kind as a raw string. No values are checked here.
        /// </summary>
        public string attachmentType { get; set; }
        /// <summary>
        /// Id of the record this attachment belongs to.
        /// </summary>
        public string relatedId { get; set; }
        /// <summary>
        /// 附件名
        /// </summary>
        public string attachmentName { get; set; }
        /// <summary>
        /// 附件地址
        /// </summary>
        public string attachmentUrl { get; set; }
        /// <summary>
        /// Carried as sent and not read by any shown code.
        /// </summary>
        public string kid { get; set; }
        /// <summary>
        /// 公司ID
        /// </summary>
        public string companyId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string createTime { get; set; }
        /// <summary>
        /// 创建人Uid
        /// </summary>
        public string createUid { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public string updateTime { get; set; }
        /// <summary>
        /// 更新人Uid
        /// </summary>
        public string updateUid { get; set; }
        /// <summary>
        /// Record id of the attachment.
        /// </summary>
        public string id { get; set; }
    }

    /// <summary>
    /// Full product record from the sale-area page. Nested collections arrive as untyped objects
    /// and are parsed on demand by the List properties.
    /// </summary>
    public class SalePagerProductResponseModel
    {
        /// <summary>
        /// 门店id
        /// </summary>
        public string storeId { get; set; }
        /// <summary>
        /// 商品来源
        /// </summary>
        public int productSoure { get; set; }
        /// <summary>
        /// 来源描述
        /// </summary>
        public string productSoureName { get; set; }
        /// <summary>
        /// 商品类型
        /// </summary>
        public int productType { get; set; }
        /// <summary>
        /// 商品类型描述
        /// </summary>
        public string productTypeName { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string productCode { get; set; }
        /// <summary>
        /// 条形码
        /// </summary>
        public string barCode { get; set; }
        /// <summary>
        /// 条形码集合
        /// </summary>
        public string barCodes { get; set; }
        /// <summary>
        /// 售价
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
        /// 图片
        /// </summary>
        public string imageUrl { get; set; }
        /// <summary>
        /// 简拼
        /// </summary>
        public string jianPin { get; set; }
        /// <summary>
        /// 是否组合产品(1本品2规格品3组合品)
        /// </summary>
        public int skuType { get; set; }
        /// <summary>
        /// 商品规格类型(1-正常品 2-拆零品 3-称重品 4-组合品)描述
        /// </summary>
        public string skuTypeName { get; set; }
        /// <summary>
        /// 平台商品类目ID
        /// </summary>
        public string platProductCategoryId { get; set; }
        /// <summary>
        /// 平台商品类目名称
        /// </summary>
        public string platProductCategoryName { get; set; }
        /// <summary>
        /// 商品类目ID
        /// </summary>
        public string productCategoryId { get; set; }
        /// <summary>
        /// 商品类目名称
        /// </summary>
        public string productCategoryName { get; set; }
        /// <summary>
        /// 货号
        /// </summary>
        public string itemNo { get; set; }
        /// <summary>
        /// 库存上限
        /// </summary>
        public string upperLimit { get; set; }
        /// <summary>
        /// 库存下限
        /// </summary>
        public string lowerLimit { get; set; }
        /// <summary>
        /// 品牌ID
        /// </summary>
        public string brandId { get; set; }
        /// <summary>
        /// 品牌名称
        /// </summary>
        public string brandName { get; set; }
        /// <summary>
        /// 省
        /// </summary>
        public string provinceId { get; set; }

        /// <summary>
        /// 城市
        /// </summary>
        public string cityId { get; set; }
        /// <summary>
        /// 单位ID
        /// </summary>
        public string unitId { get; set; }
        /// <summary>
        /// 单位名称
        /// </summary>
        public string unitName { get; set; }
        /// <summary>
        /// bigUnitId
        /// </summary>
        public string bigUnitId { get; set; }
        /// <summary>
        /// 大单位名称
        /// </summary>
        public string bigUnitName { get; set; }
        /// <summary>
        /// 单位换算率：非销售单位数/销售单位数（比如：1斤=500克，斤为销售单位，则换算率=500/1=500；如果克为销售单位，则换算率=1/500=0.002）
        /// </summary>
        public string unitConvertRate { get; set; }
        /// <summary>
        /// 有效期
        /// </summary>
        public string expirationDate { get; set; }
        /// <summary>
        /// 有效期单位
        /// </summary>
        public string expirationDateUnit { get; set; }
        /// <summary>
        /// 有效期单位描述
        /// </summary>
        public string expirationDateUnitName { get; set; }
        /// <summary>
        /// 货道重量
        /// </summary>
        public string stockRate { get; set; }
        /// <summary>
        /// 缺货成交比
        /// </summary>
        public string saleRate { get; set; }
        /// <summary>
        /// 是否开启库存关联
        /// </summary>
        public bool isRelationship { get; set; }
        /// <summary>
        /// 是否启用
        /// </summary>
        public bool state { get; set; }
        /// <summary>
        /// 是否允许退货
        /// </summary>
        public bool isAllowReturn { get; set; }
        /// <summary>
        /// 允许退货天数
        /// </summary>
        public string allowReturnDay { get; set; }
        /// <summary>
        /// 是否允许换货
        /// </summary>
        public bool isAllowChange { get; set; }
        /// <summary>
        /// 允许换货天数
        /// </summary>
        public string allowChangeDay { get; set; }
        /// <summary>
        /// 是否批量
        /// </summary>
        public bool isBatch { get; set; }
        /// <summary>
        /// 是否生产日期
        /// </summary>
        public bool isProductionDate { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// 供应商id
        /// </summary>
        public string supplierId { get; set; }
        /// <summary>
        /// Carried as sent and not read by any shown code.
        /// </summary>
        public string kid { get; set; }
        /// <summary>
        /// 公司ID
        /// </summary>
        public string companyId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string createTime { get; set; }
        /// <summary>
        /// 创建人Uid
        /// </summary>
        public int createUid { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public string updateTime { get; set; }
        /// <summary>
        /// 更新人Uid
        /// </summary>
        public int updateUid { get; set; }
        /// <summary>
        /// Product record id. The grid row takes it as its id.
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// 商品附件
        /// </summary>
        public object attachments { get; set; }
        /// <summary>
        /// 商品规格
        /// </summary>
        public object productSkus { get; set; }
        /// <summary>
        /// 打包规格
        /// </summary>
        public object productPackSkus { get; set; }
        /// <summary>
        /// 商品属性值
        /// </summary>
        public object productPropertyVals { get; set; }
        /// <summary>
        /// 组合品详情
        /// </summary>
        public object productGroupDetails { get; set; }
        /// <summary>
        /// 商品规格详情
        /// </summary>
        public object productProductSpecifications { get; set; }

        /// <summary>
        /// 库存数量
        /// </summary>
        public string stockNum { get; set; }

        /// <summary>
        /// 商品附件列
        /// </summary>
        public List< SalePagerProductAttachmentResponseModel> ListAttachment
        {
            // Parsed again on every read. An absent attachments member gives an empty list.
            get {
                List<SalePagerProductAttachmentResponseModel> list = new List<SalePagerProductAttachmentResponseModel>();
                if (attachments == null) return list;
                // attachments.ToString() must give JSON array text.
                list = JsonConvert.DeserializeObject<List<SalePagerProductAttachmentResponseModel>>(attachments.ToString());
                return list;
            }

        } /// <summary>
          /// 商品规格
          /// </summary>
        public List<SalePagerProductSkuResponseModel> ListProductSku
        {
            // The sale-area mapping reads element 0 of this list, and leaves productSkuId null when
            // the list is empty.
            get {
                List<SalePagerProductSkuResponseModel> list = new List<SalePagerProductSkuResponseModel>();
                if (productSkus == null) return list;
                // productSkus.ToString() must give JSON array text.
                list = JsonConvert.DeserializeObject<List<SalePagerProductSkuResponseModel>>(productSkus.ToString());
                return list;
            }

        }

         /// <summary>
        /// 属性
        /// </summary>
        public List<SalePagerProductPropertyValResponseModel> ListProductPropertyVal
        {
            // Parsed again on every read. The result is an empty list when productPropertyVals is
            // null.
            get {
                List<SalePagerProductPropertyValResponseModel> list = new List<SalePagerProductPropertyValResponseModel>();
                if (productPropertyVals == null) return list;
                list = JsonConvert.DeserializeObject<List<SalePagerProductPropertyValResponseModel>>(productPropertyVals.ToString());
                return list;
            }

         }
        /// <summary>
        /// 组合品
        /// </summary>
        public List<SalePagerProductGroupDetailsResponseModel> ListProductGroupDetail
        {
            // Parsed again on every read. The result is an empty list when productGroupDetails is
            // null.
            get
            {
                List<SalePagerProductGroupDetailsResponseModel> list = new List<SalePagerProductGroupDetailsResponseModel>();
                if (productGroupDetails == null) return list;
                list = JsonConvert.DeserializeObject<List<SalePagerProductGroupDetailsResponseModel>>(productGroupDetails.ToString());
                return list;
            }

        }

         /// <summary>
        /// 规格
        /// </summary>
        public List<SalePagerProductSpecificationResponseModel> ListProductSpecification
        {
            // Parsed again on every read. The result is an empty list when
            // productProductSpecifications is null.
            get {
                List<SalePagerProductSpecificationResponseModel> list = new List<SalePagerProductSpecificationResponseModel>();
                if (productProductSpecifications == null) return list;
                list = JsonConvert.DeserializeObject<List<SalePagerProductSpecificationResponseModel>>(productProductSpecifications.ToString());
                return list;
            }

         }

    }
}
