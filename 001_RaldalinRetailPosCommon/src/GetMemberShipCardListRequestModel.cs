namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 会员卡分页列表请求实体
    /// </summary>
    public class GetMemberShipCardListRequestModel : BaseRequestModel
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        public long CompanyId { get; set; }
        /// <summary>
        /// 会员ID
        /// </summary>
        public long MemberId { get; set; }
        /// <summary>
        /// 门店（发卡门店）ID
        /// </summary>
        public long StoreId { get; set; }
        /// <summary>
        /// 卡类型，1电子卡，2实体卡  
        /// </summary>
        public EMemberShipCardType? CardType { get; set; }
    }

}
