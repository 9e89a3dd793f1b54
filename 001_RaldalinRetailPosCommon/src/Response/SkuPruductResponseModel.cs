using Newtonsoft.Json;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// One batch of a SKU, with batch number, production date and expiry date, all kept as the raw
    /// strings sent.
    /// </summary>
    public class SkuDataProductBatchResponseModel
    {
        /// <summary>
        /// 序列号
        /// </summary>
        public string batchNo { get; set; }
        /// <summary>
        /// 生产时间
        /// </summary>
        public string productionDate { get; set; }
        /// <summary>
        /// 过期时间
        /// </summary>
        public string expiryDate { get; set; }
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
        /// Record id of the batch row.
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 更新人Uid
        /// </summary>
        public string updateUid { get; set; }

    }
    /// <summary>
    /// Reply for a SKU lookup. The SKU rows sit in the inherited data member.
    /// </summary>
    public class SkuPruductResponseModel: BaseResponseModel
    {
        /// <summary>
        /// Parsed again on every read. An absent data member gives an empty list.
        /// </summary>
        public List<SkuDataProductResponseModel> ListSku
        {
            get
            {
                List<SkuDataProductResponseModel> list = new List<SkuDataProductResponseModel>();
                if (data == null) return list;
                // Goes through Formater so that data is turned into array text whatever its
                // runtime form.
                string jsonStr = Formater.GetJsonArrayString(data);
                list = JsonConvert.DeserializeObject<List<SkuDataProductResponseModel>>(jsonStr);
                return list;
            }
        }
    }

    /// <summary>
    /// One SKU with prices and unit. batchs is left as an untyped object and only becomes typed
    /// through ListBatch.
    /// </summary>
    public class SkuDataProductResponseModel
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
        /// 售价
        /// </summary>
        public decimal sysPrice { get; set; }
        /// <summary>
        /// 进价
        /// </summary>
        public decimal buyPrice { get; set; }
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
        /// 会员价
        /// </summary>
        public decimal memberPrice { get; set; }

        /// <summary>
        /// 批发价
        /// </summary>
        public decimal wholesalePrice { get; set; }

        /// <summary>
        /// Typed as object so Json.NET keeps the nested array as a token. Read it through
        /// ListBatch.
        /// </summary>
        public object  batchs { get; set; }

        /// <summary>
        /// 商品类型（简称）
        /// </summary>
        public string productType { get; set; }

        /// <summary>
        /// 是否组合产品
        /// </summary>
        public string skuType { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        public string expirationDate { get; set; }

        /// <summary>
        /// 有效期单位
        /// </summary>
        public string expirationDateUnit { get; set; }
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
        /// Record id of the SKU row.
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// Batches of this SKU. The result is an empty list when batchs is null, and it is parsed
        /// again on each read.
        /// </summary>
        public List<SkuDataProductBatchResponseModel> ListBatch
        {
            get
            {
                List<SkuDataProductBatchResponseModel> list = new List<SkuDataProductBatchResponseModel>();
                if (batchs == null) return list;
                // Uses the same Formater path as the top-level lists, so batchs becomes array text
                // before it is deserialized.
                string jsonStr = Formater.GetJsonArrayString(batchs);
                list = JsonConvert.DeserializeObject<List<SkuDataProductBatchResponseModel>>(jsonStr);
                return list;
            }
        }

    }
}
