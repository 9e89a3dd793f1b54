namespace Raldalin.RetailPos.Common.Request
{
    /// <summary>
    /// 查询skuproduct参数模型
    /// </summary>
    public class SkuProductRequestModel
    {
        /// <summary>
        /// 筛选栏--查询关键字
        /// </summary>
        public string Keyword { get; set; }


        /// <summary>
        /// 店铺编号--查询关键字
        /// </summary>
        public string StoreId { get; set; }

        /// <summary>
        /// 会员等级
        /// </summary>
        public string MemberLevelId { get; set; }

        /// <summary>
        /// 供应商查询关键字
        /// </summary>
        public string SupplierId { get; set; }


        /// <summary>
        /// 商品SKU查询关键字
        /// </summary>
        public string ProductSkuId { get; set; }


        /// <summary>
        /// 商品实际价格查询关键字
        /// </summary>
        public string EndSysPrice { get; set; }

        /// <summary>
        /// 检索类型
        /// (商品条码：0,商品编码：1，品名：2，简单检索：3)，默认值为0
        /// </summary>
        public string KeywordType { get; set; }

        /// <summary>
        /// 加密字符串，
        /// 返回值SKUCodeList，加密字符串由sku商品条码生成
        /// </summary>
        public string Secret { get; set; }


    }
}
