namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 添加会员请求实体
    /// </summary>
    public class MemberCreateRequestModel : BaseModel
    {
        /// <summary>
        /// 申请门店Id
        /// </summary>
        public long StoreId { get; set; }
        /// <summary>
        /// 会员真实姓名
        /// </summary>
        public string RealName { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string MobilePhone { get; set; }
        /// <summary>
        /// 手机验证码
        /// </summary>
        public string VerificationCode { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public ECSexType Sex { get; set; }
        /// <summary>
        /// 省份
        /// </summary>
        public long? ProvinceId { get; set; }
        /// <summary>
        /// 省份名称
        /// </summary>
        public string ProvinceName { get; set; }
        /// <summary>
        /// 城市
        /// </summary>
        public long? CityId { get; set; }
        /// <summary>
        /// 城市名称
        /// </summary>
        public string CityName { get; set; }
        /// <summary>
        /// 区域
        /// </summary>
        public long? AreaId { get; set; }
        /// <summary>
        /// 区域名称
        /// </summary>
        public string AreaName { get; set; }
        /// <summary>
        /// 联系邮箱
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// 微信号
        /// </summary>
        public string Wechat { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipNo { get; set; }
        /// <summary>
        /// 来源：PC1，移动端2，ERP添加3
        /// </summary>
        public EMemberSourceChannel SourceCode { get; set; }
    }
}
