using System.Collections.Generic;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 促销活动
    /// </summary>
    public class CreatePromotionDto : PromotionDto
    {
        /// <summary>
        /// 活动查询条件
        /// </summary>
        public List<PromotionRuleDto> promotionRuleDtos { get; set; }

        /// <summary>
        /// 特价商品
        /// </summary>
        public List<PromotionSpecialProductDto> promotionSpecialProductDtos { get; set; }

        /// <summary>
        /// 折扣商品
        /// </summary>
        public List<PromotionDiscountProductDto> promotionDiscountProductDtos { get; set; }

        /// <summary>
        /// 满减满赠赠品
        /// </summary>
        public List<PromotionFullProductDto> promotionFullProductDtos { get; set; }

        /// <summary>
        /// 换购赠品
        /// </summary>
        public List<PromotionChangeProductDto> promotionChangeProductDtos { get; set; }

        /// <summary>
        /// 换购赠品
        /// </summary>
        public List<PromotionChangeBuyProductDto> promotionChangeBuyProductDtos { get; set; }

        /// <summary>
        /// 活动参与的商品
        /// </summary>
        public List<PromotionProductCategoryDto> promotionProductCategoryDtos { get; set; }

        /// <summary>
        /// Not initialised, like the other lists in this class, so each is null unless assigned.
        /// </summary>
        public  List<string> ruleStr { get; set; }



    }

}
