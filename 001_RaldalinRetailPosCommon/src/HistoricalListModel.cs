using System;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 挂单信息
    /// </summary>
    public class HistoricalListModel
    {
        /// <summary>
        /// 挂单号
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 导购员信息
        /// </summary>
        public ShoppingGuideListResponseModel CurrentGuideInfo { get; set; }

        /// <summary>
        /// 会员信息
        /// </summary>
        public FindMemberByIdResponseModel CurrentMemberInfo { get; set; }

        /// <summary>
        /// 订单金额
        /// </summary>
        public decimal TotalMoney { get; set; }

        /// <summary>
        /// 商品总数
        /// </summary>
        public decimal TotalNum { get; set; }

        /// <summary>
        /// 挂单时间
        /// </summary>
        public DateTime ListTime { get; set; }

        /// <summary>
        /// 下单购物车商品信息
        /// </summary>
        public List<ShoppingCartItemRequestModel> ShoppingCartItemRequestModels { get; set; }

        /// <summary>
        /// 商品显示行
        /// </summary>
        public List<ShoppingCartListModel> ShoppingCartLists { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
    }
}
