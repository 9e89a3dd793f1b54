namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 绑定会员卡表（实体卡）请求实体
    /// </summary>
    public class BindingMemberShipCardRequestModel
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
        /// 实体卡卡号
        /// </summary>
        public string CardNo { get; set; }
    }
}
