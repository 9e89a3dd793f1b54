using System.Collections.Generic;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 结算时的购物车信息
    /// </summary>
    public class ShoppingCartInfoModel
    {
        /// <summary>
        /// 会员信息
        /// </summary>
        public FindMemberByIdResponseModel CurrentMemberInfo { get; set; }

        /// <summary>
        /// 导购员信息
        /// </summary>
        public ShoppingGuideListResponseModel CurrentGuideInfo { get; set; }

        /// <summary>
        /// 下单购物车商品信息
        /// </summary>
        public List<ShoppingCartItemRequestModel> ShoppingCartItemRequestModels { get; set; }

        /// <summary>
        /// 整单优惠金额
        /// </summary>
        public decimal DiscountAmount { get; set; }
    }
}
