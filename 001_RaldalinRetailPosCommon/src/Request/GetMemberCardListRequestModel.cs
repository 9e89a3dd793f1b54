namespace Raldalin.RetailPos.Common.Request
{
    /// <summary>
    /// 查询会员卡储值列表参数模型
    /// </summary>
    public class GetMemberCardListRequestModel
    {
        /// <summary>
        /// 企业Id
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 会员ID
        /// </summary>
        public long MemberId { get; set; }

        /// <summary>
        /// 门店ID  
        /// </summary>
        public long StoreId { get; set; }

        /// <summary>
        /// 会员卡类型
        /// </summary>
        public EMemberShipCardType CardType { get; set; }
    }
}
