/*
 * Turns a paged product-list response into display rows for goods management.
 * PageDataResponseModel inherits a data payload from its base class, and its ListProduct getter
 * parses that payload as a JSON array, deserializes each element into PageProductResponseModel and
 * copies selected fields into a GoodManagerItemModel. PageProductResponseModel serves only as the
 * per-item shape for that step. Nothing is cached, so every read of ListProduct parses the payload
 * again and returns a new list.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// Per-element shape for the paged array. JSON keys bind to these property names. If the
    /// sysPrice or buyPrice key is absent, that price stays 0 and state stays false.
    /// </summary>
    public class PageProductResponseModel
    {
        /// <summary>
        /// 商品来源
        /// </summary>
        public string productSoure { get; set; }
        /// <summary>
        /// 来源描述
        /// </summary>
        public string productSoureName { get; set; }
        /// <summary>
        /// 商品类型
        /// </summary>
        public string productType { get; set; }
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
        /// 是否组合产品
        /// </summary>
        public string skuType { get; set; }
        /// <summary>
        /// 商品规格类型(1-正常品 2-拆零品 3-称重品 4-组合品)描述
        /// </summary>
        public string skuTypeName { get; set; }
        /// <summary>
        /// 商品类目名称
        /// </summary>
        public string productCategoryName { get; set; }
        /// <summary>
        /// 货号
        /// </summary>
        public string itemNo { get; set; }
        /// <summary>
        /// 品牌名称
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
        public string id { get; set; }

        /// <summary>
        /// 库存数量
        /// </summary>
        public string stockNum { get; set; }

        /// <summary>
        /// 货位名称
        /// </summary>
        public string containerNo { get; set; }
    }
    




    public class PageDataResponseModel:BaseHeadResponseModel
    {
        public string order { get; set; }



        /// <summary>
        /// 返回商品列表
        /// </summary>
        public List<GoodManagerItemModel> ListProduct
        {
            get
            {
                List<GoodManagerItemModel> Listtem = new List<GoodManagerItemModel>();
                // A null payload gives an empty list rather than null, so callers can enumerate
                // the result without a null check.
                if (data == null) return Listtem;

                // The payload must hold JSON array text. An object or any other token makes
                // JArray.Parse throw instead of returning an empty list.
                JArray ListSale = JArray.Parse(data.ToString());
                foreach (var item in ListSale)
                {
                    // Each element is turned back into text and deserialized on its own, so one
                    // element that fails to convert throws out of the whole getter.
                    PageProductResponseModel model = JsonConvert.DeserializeObject<PageProductResponseModel>(item.ToString());
                    // Only these fields reach the row. itemNo, barCodes, skuType, the source and
                    // type names, and every audit field except updateTime are dropped. For
                    // example, state true shows 在售中 and false shows 已下架, and containerNo becomes
                    // Seat.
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
                        ImageUrl = model.imageUrl,
                        StockNum= model.stockNum,
                        id= model.id,
                        Seat= model.containerNo,
                    };
                    // Rows keep the order of the source array, one row per element.
                    Listtem.Add(goodInfo);
                }
                return Listtem;
            }

        } 
    }
}
