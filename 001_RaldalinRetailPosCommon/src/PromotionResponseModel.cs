using System;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 促销活动
    /// </summary>
    public class PromotionDto : BaseModel
    {

        /// <summary>
        /// 活动编码
        /// </summary>		
        public string PromotionNo { get; set; }

        /// <summary>
        /// 活动名称
        /// </summary>		
        public string PromotionName { get; set; }

        /// <summary>
        /// 活动类型
        /// </summary>		
        public EPromotionType PromotionType { get; set; }

        /// <summary>
        /// 组合活动标题
        /// </summary>		
        public string PromotionTitle { get; set; }

        /// <summary>
        /// 哪些店铺可参与
        /// </summary>		
        public EPromotionStoreRange StoreRange { get; set; }

        /// <summary>
        /// storeIds
        /// </summary>
        public string StoreIds { get; set; }

        /// <summary>
        /// 哪些顾客参与
        /// </summary>		
        public EPromotionCustomerRange CustomerRange { get; set; }

        /// <summary>
        /// member_level_ids
        /// </summary>
        public string MemberLevelId { get; set; }


        /// <summary>
        /// 换购类型1.换购2加赠
        /// </summary>		
        public EChangeType ChangeType { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>		
        public DateTime? BeginTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>		
        public DateTime? EndTime { get; set; }

        /// <summary>
        /// 活动状态
        /// </summary>
        public EPromotionState PromotionState { get; set; }

        /// <summary>
        /// 活动状态
        /// </summary>
        public string PromotionStateName { get; set; }

        /// <summary>
        /// Display text alongside StoreRange; nothing here keeps the two in step, so the enum value
        /// is the one to trust for logic.
        /// </summary>
        public string StoreRangeName { get; set; }

        /// <summary>
        /// Display text alongside CustomerRange; like StoreRangeName, it is not derived from the
        /// enum in this class.
        /// </summary>
        public string CustomerRangeName { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        public int ProductNum { get; set; }

        /// <summary>
        /// 活动状态
        /// </summary>
        public EActivityState ActivityState { get; set; }

        /// <summary>
        /// 活动状态
        /// </summary>
        public string ActivityStateName { get; set; }

        /// <summary>
        /// 换购类型
        /// </summary>
        public string ChangeTypeName { get; set; }

        /// <summary>
        /// 说明
        /// </summary>		
        public string Remark { get; set; }

        /// <summary>
        /// Defaults to false, the bool default, when absent from incoming data.
        /// </summary>
        public bool GiveRepeat { get; set; }

    }

    /// <summary>
    /// 活动查询条件
    /// </summary>
    public class PromotionRuleDto
    {

        /// <summary>
        /// 活动编码
        /// </summary>		
        public long promotionId { get; set; }

        /// <summary>
        /// 规则类型:1满件2满金额3赚金额
        /// </summary>		
        public int ruleType { get; set; }

        /// <summary>
        /// 满 条件
        /// </summary>		
        public decimal useConditions { get; set; }

        /// <summary>
        /// 折扣金额
        /// </summary>		
        public decimal discountMoney { get; set; }

        /// <summary>
        /// Audit and ownership fields shared by every promotion child row; ids are long, while
        /// times are plain strings and are not parsed here.
        /// </summary>
        public long companyId { get; set; }

        public string createTime { get; set; }

        public long createUid { get; set; }

        public string updateTime { get; set; }

        public long updateUid { get; set; }

        /// <summary>
        /// Row key of this rule, distinct from promotionId, which points to the parent promotion.
        /// </summary>
        public long id { get; set; }

    }

    /// <summary>
    /// 特价商品
    /// </summary>
    public class PromotionSpecialProductDto
    {

        /// <summary>
        /// 特价
        /// </summary>		
        public decimal specialPrice { get; set; }

        /// <summary>
        /// 商品code
        /// </summary>		
        public string productCode { get; set; }

        /// <summary>
        /// 商品产品id
        /// </summary>		
        public long productId { get; set; }

        /// <summary>
        /// 商品产品sku_id
        /// </summary>		
        public long productSkuId { get; set; }

        /// <summary>
        /// 商品产品sku编码
        /// </summary>		
        public string productSkuCode { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>		
        public string productName { get; set; }

        /// <summary>
        /// 商品sku名称
        /// </summary>		
        public string productSkuName { get; set; }

        /// <summary>
        /// 商品单位
        /// </summary>		
        public string productUnit { get; set; }

        /// <summary>
        /// 商品图片
        /// </summary>		
        public string imageUrl { get; set; }

        /// <summary>
        /// 商品价格
        /// </summary>		
        public string productPrice { get; set; }

        /// <summary>
        /// 活动Id
        /// </summary>		
        public string promotionId { get; set; }

        /// <summary>
        /// state is int here but long in the discount and full-gift rows; values outside the int
        /// range cannot be held in this class.
        /// </summary>
        public int state { get; set; }

        public long companyId { get; set; }

        public string createTime { get; set; }

        public long createUid { get; set; }

        public string updateTime { get; set; }

        public long updateUid { get; set; }

        /// <summary>
        /// Row key; productId and productSkuId identify the product, and promotionId is a string in
        /// this class but a long in the sibling rows.
        /// </summary>
        public long id { get; set; }

    }

    /// <summary>
    /// 折扣商品
    /// </summary>
    public class PromotionDiscountProductDto
    {

        /// <summary>
        /// 商品code
        /// </summary>		
        public string productCode { get; set; }

        /// <summary>
        /// product_id
        /// </summary>		
        public long productId { get; set; }

        /// <summary>
        /// product_sku_id
        /// </summary>		
        public long productSkuId { get; set; }

        /// <summary>
        /// product_sku_code
        /// </summary>		
        public string productSkuCode { get; set; }

        /// <summary>
        /// product_name
        /// </summary>		
        public string productName { get; set; }

        /// <summary>
        /// product_sku_name
        /// </summary>		
        public string productSkuName { get; set; }

        /// <summary>
        /// product_unit
        /// </summary>		
        public string productUnit { get; set; }

        /// <summary>
        /// image_url
        /// </summary>		
        public string imageUrl { get; set; }

        /// <summary>
        /// product_price
        /// </summary>		
        public decimal productPrice { get; set; }

        /// <summary>
        /// promotion_id
        /// </summary>		
        public long promotionId { get; set; }

        /// <summary>
        /// state is long here, unlike the int used in the special-price and change rows.
        /// </summary>
        public long state { get; set; }

        public long companyId { get; set; }

        public string createTime { get; set; }

        public long createUid { get; set; }

        public string updateTime { get; set; }

        public long updateUid { get; set; }

        /// <summary>
        /// Row key of this discount line, separate from productId and productSkuId.
        /// </summary>
        public long id { get; set; }

    }

    /// <summary>
    /// 满赠商品
    /// </summary>
    public class PromotionFullProductDto
    {

        /// <summary>
        /// 商品code
        /// </summary>		
        public string productCode { get; set; }

        /// <summary>
        /// product_id
        /// </summary>		
        public long productId { get; set; }

        /// <summary>
        /// product_sku_id
        /// </summary>		
        public long productSkuId { get; set; }

        /// <summary>
        /// product_sku_code
        /// </summary>		
        public string productSkuCode { get; set; }

        /// <summary>
        /// product_name
        /// </summary>		
        public string productName { get; set; }

        /// <summary>
        /// product_sku_name
        /// </summary>		
        public string productSkuName { get; set; }

        /// <summary>
        /// product_unit
        /// </summary>		
        public string productUnit { get; set; }

        /// <summary>
        /// image_url
        /// </summary>		
        public string imageUrl { get; set; }

        /// <summary>
        /// product_price
        /// </summary>		
        public decimal productPrice { get; set; }

        /// <summary>
        /// promotion_id
        /// </summary>		
        public long promotionId { get; set; }

        /// <summary>
        /// Same layout as PromotionDiscountProductDto, including the long state, so both can be
        /// filled from the same shape of data.
        /// </summary>
        public long state { get; set; }

        public long companyId { get; set; }

        public string createTime { get; set; }

        public long createUid { get; set; }

        public string updateTime { get; set; }

        public long updateUid { get; set; }

        /// <summary>
        /// Row key of this gift line.
        /// </summary>
        public long id { get; set; }

    }
    /// <summary>
    /// 换购商品明细表
    /// </summary>
    public class PromotionChangeProductDto
    {

        /// <summary>
        /// 商品类型
        /// </summary>		
        public int productType { get; set; }

        /// <summary>
        /// 商品code
        /// </summary>		
        public string productCode { get; set; }

        /// <summary>
        /// product_id
        /// </summary>		
        public long productId { get; set; }

        /// <summary>
        /// product_sku_id
        /// </summary>		
        public long productSkuId { get; set; }

        /// <summary>
        /// product_sku_code
        /// </summary>		
        public string productSkuCode { get; set; }

        /// <summary>
        /// product_name
        /// </summary>		
        public string productName { get; set; }

        /// <summary>
        /// product_sku_name
        /// </summary>		
        public string productSkuName { get; set; }

        /// <summary>
        /// product_unit
        /// </summary>		
        public string productUnit { get; set; }

        /// <summary>
        /// image_url
        /// </summary>		
        public string imageUrl { get; set; }

        /// <summary>
        /// product_price
        /// </summary>		
        public decimal productPrice { get; set; }

        /// <summary>
        /// promotion_id
        /// </summary>		
        public long promotionId { get; set; }

        /// <summary>
        /// state is int in this class.
        /// </summary>
        public int state { get; set; }

        public long companyId { get; set; }

        public string createTime { get; set; }

        public long createUid { get; set; }

        public string updateTime { get; set; }

        public long updateUid { get; set; }

        /// <summary>
        /// Row key of this change line.
        /// </summary>
        public long id { get; set; }

    }

    /// <summary>
    /// 换购商品明细表
    /// </summary>
    public class PromotionChangeBuyProductDto
    {

        /// <summary>
        /// 换购价
        /// </summary>		
        public decimal changePrice { get; set; }

        /// <summary>
        /// 限购数量
        /// </summary>		
        public long limitNum { get; set; }

        /// <summary>
        /// 商品类型
        /// </summary>		
        public int productType { get; set; }

        /// <summary>
        /// 商品code
        /// </summary>		
        public string productCode { get; set; }

        /// <summary>
        /// product_id
        /// </summary>		
        public long productId { get; set; }

        /// <summary>
        /// product_sku_id
        /// </summary>		
        public long productSkuId { get; set; }

        /// <summary>
        /// product_sku_code
        /// </summary>		
        public string productSkuCode { get; set; }

        /// <summary>
        /// product_name
        /// </summary>		
        public string productName { get; set; }

        /// <summary>
        /// product_sku_name
        /// </summary>		
        public string productSkuName { get; set; }

        /// <summary>
        /// product_unit
        /// </summary>		
        public string productUnit { get; set; }

        /// <summary>
        /// image_url
        /// </summary>		
        public string imageUrl { get; set; }

        /// <summary>
        /// product_price
        /// </summary>		
        public decimal productPrice { get; set; }

        /// <summary>
        /// promotion_id
        /// </summary>		
        public long promotionId { get; set; }

        /// <summary>
        /// state is int in this class.
        /// </summary>
        public int state { get; set; }

        public long companyId { get; set; }

        public string createTime { get; set; }

        public long createUid { get; set; }

        public string updateTime { get; set; }

        public long updateUid { get; set; }

        /// <summary>
        /// Row key of this change-buy line.
        /// </summary>
        public long id { get; set; }
        /// <summary>
        /// Starts at zero when not supplied; limitNum above is a separate long value.
        /// </summary>
        public int productNum { get; set; }

    }

    /// <summary>
    /// 参加活动的类别和品牌
    /// </summary>
    public class PromotionProductCategoryDto
    {

        /// <summary>
        /// 活动编码
        /// </summary>		
        public long promotionId { get; set; }

        /// <summary>
        /// 类目CODE
        /// </summary>		
        public long categoryCode { get; set; }

        /// <summary>
        /// 类目名称
        /// </summary>		
        public string categoryName { get; set; }

        /// <summary>
        /// 1.正常2.删除
        /// </summary>		
        public int state { get; set; }

        /// <summary>
        /// Shares the same audit fields as the product rows; categoryName is declared string, so it
        /// holds the text name.
        /// </summary>
        public long companyId { get; set; }

        public string createTime { get; set; }

        public long createUid { get; set; }

        public string updateTime { get; set; }

        public long updateUid { get; set; }

        /// <summary>
        /// Row key of this category line, separate from promotionId and categoryCode.
        /// </summary>
        public long id { get; set; }

    }
}
