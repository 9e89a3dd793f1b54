using Raldalin.RetailPos.Common.Enums;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// Details should hold only the lines selected for giving away or exchanging; IsGive chooses
    /// which of the two.
    /// </summary>
    public class GiveOrChangeRequestModel
    {
        /// <summary>
        /// 是否赠送
        /// </summary>
        public bool IsGive { get; set; }
        /// <summary>
        /// 选中 赠品 或 换货 的列表
        /// </summary>
        public List<GiveOrChangeProductDto> Details { get; set; }
        /// <summary>
        /// 会员等级Id
        /// </summary>
        public long? MemberLevelId { get; set; }
    }

    /// <summary>
    /// TotalNum is a decimal, so fractional quantities pass through unchanged.
    /// </summary>
    public class GiveOrChangeProductDto
    {
        /// <summary>
        /// 商品类型，Defective：残品，Current：当前，Exchange：换货，Returns：退货，Give：赠送
        /// </summary>
        public EOrderProductType ProductType { get; set; }
        /// <summary>
        /// 当前赠送或换货的数量
        /// </summary>
        public decimal TotalNum { get; set; }
        /// <summary>
        /// 赠品的差价
        /// </summary>
        public decimal BetweenThePrice { get; set; }
        /// <summary>
        /// 赠品的差价
        /// </summary>
        public decimal BetweenTheDiffAmount { get; set; }
        /// <summary>
        /// 商品SKU编码
        /// </summary>
        public long ProductSkuId { get; set; }
    }
}
