namespace Raldalin.RetailPos.Common
{
    using System;

    /// <summary>
    /// 查询会员信息列表响应Model
    /// </summary>
    public class GetMemberListResponseModel : BaseModel
    {
        /// <summary>
        /// 会员uid
        /// </summary>
        public long Uid { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string MemberNo { get; set; }

        /// <summary>
        /// 真实名称
        /// </summary>
        public string RealName { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string MobilePhone { get; set; }

        /// <summary>
        /// 头像路径
        /// </summary>
        public string AvatarUrl { get; set; }

        /// <summary>
        /// 注册时间
        /// </summary>
        public DateTime? RegisterTime { get; set; }

        /// <summary>
        /// 最近消费时间
        /// </summary>
        public DateTime? LastConsumptionTime { get; set; }

        /// <summary>
        /// 可用余额
        /// </summary>
        public decimal UsableBalance { get; set; }

        /// <summary>
        /// 可用积分
        /// </summary>
        public decimal UsableIntegral { get; set; }

        /// <summary>
        /// 持卡张数
        /// </summary>
        public int ShipCardCount { get; set; }

        /// <summary>
        /// 等级id
        /// </summary>
        public long? MemberLevelId { get; set; }

        /// <summary>
        /// 等级名称
        /// </summary>
        public string MemberLevelName { get; set; }
    }
}
