using System.Collections.Generic;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 根据id查询会员详情返回值
    /// </summary>
    [System.Serializable]
    public class FindMemberByIdResponseModel : BaseModel
    {
        /// <summary>
        /// 头像路径
        /// </summary>
        public string AvatarUrl { get; set; }
        /// <summary>
        /// 会员等级id
        /// </summary>
        public long MemberLevelId { get; set; }
        /// <summary>
        /// 会员等级名称
        /// </summary>
        public string MemberLevelTitle { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string RealName { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string MemberNo { get; set; }
        /// <summary>
        /// 归属门店
        /// </summary>
        public string StoreName { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public string MobilePhone { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public ECSexType Sex { get; set; }
        /// <summary>
        /// 性别标题
        /// </summary>
        public string SexTitle { get; set; }
        /// <summary>
        /// 身份证号
        /// </summary>
        public string IDNumber { get; set; }
        /// <summary>
        /// 生日
        /// </summary>
        public System.DateTime? Birthday { get; set; }
        /// <summary>
        /// 省
        /// </summary>
        public long? ProvinceId { get; set; }
        /// <summary>
        /// 省标题
        /// </summary>
        public string ProvinceName { get; set; }
        /// <summary>
        /// 城市
        /// </summary>
        public long? CityId { get; set; }
        /// <summary>
        /// 城市标题
        /// </summary>
        public string CityName { get; set; }
        /// <summary>
        /// 区域id
        /// </summary>
        public long? AreaId { get; set; }
        /// <summary>
        /// 区域标题
        /// </summary>
        public string AreaName { get; set; }
        /// <summary>
        /// 详细地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 可用余额
        /// </summary>
        public decimal UsableBalance { get; set; }
        /// <summary>
        /// 可用积分
        /// </summary>
        public decimal UsableIntegral { get; set; }
        /// <summary>
        /// 累计储值金额
        /// </summary>
        public decimal RechargeTotal { get; set; }
        /// <summary>
        /// 累计积分
        /// </summary>
        public decimal IntegralTotal { get; set; }
        /// <summary>
        /// 累计消费金额
        /// </summary>
        public decimal ConsumeTotal { get; set; }
        /// <summary>
        /// 最近消费时间
        /// </summary>
        public System.DateTime? LastConsumptionTime { get; set; }
        /// <summary>
        /// 来源渠道字典
        /// </summary>
        public EMemberSourceChannel SourceCode { get; set; }
        /// <summary>
        /// 来源渠道标题字典（如：小程序、微信收银等）
        /// </summary>
        public string SourceCodeTitle { get; set; }
        /// <summary>
        /// 推荐人
        /// </summary>
        public long? RefereeId { get; set; }
        /// <summary>
        /// 推荐人姓名
        /// </summary>
        public string RecommenderName { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public EMemberState State { get; set; }
        /// <summary>
        /// 状态标题
        /// </summary>
        public string StateTitle { get; set; }

        /// <summary>
        /// 会员级别
        /// </summary>
        public MemberLevelModel MemberLevel { get; set; }
        /// <summary>
        /// 会员卡数量
        /// </summary>
        public int CardCount { get; set; }
        /// <summary>
        /// 优惠券数量
        /// </summary>
        public int CouponCount { get; set; }

        /// <summary>
        /// 类别
        /// </summary>
        public List<MemberSignModel> ListVipSign { get; set; }
        /// <summary>
        /// 是否设置密码
        /// </summary>
        public bool IsSetPassWord => !string.IsNullOrEmpty(this.PassWord);
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 是否免密支付
        /// </summary>
        public bool IsDensityFree { get; set; }

        /// <summary>
        /// 昵称
        /// </summary>
        public string NickName { get; set; }

        /// <summary>
        /// 微信openid
        /// </summary>
        public string OpenId { get; set; }

        /// <summary>
        /// 支付码
        /// </summary>
        public string PayCode { get; set; }

        /// <summary>
        /// 支付码密码
        /// </summary>
        public string PassWord { get; set; }
        /// <summary>
        /// 支付码有效期
        /// </summary>
        public System.DateTime? PayCodeExpireTime { get; set; }

        /// <summary>
        /// 上次改变是时间
        /// </summary>
        public System.DateTime? LastLandTime { get; set; }
    
        /// <summary>
        /// 复制一份(挂单时保存)
        /// </summary>
        public FindMemberByIdResponseModel Clone()
        {
            return (FindMemberByIdResponseModel)MemberwiseClone();
        }
    }
}
