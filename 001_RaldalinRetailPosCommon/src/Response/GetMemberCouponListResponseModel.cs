using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// Reply listing a member's coupons; each row carries use and store-range state on top of the
    /// coupon itself.
    /// </summary>
    public class GetMemberCouponListResponseModel : BaseResponseModel
    {
        //列表
        public List<MemberCouponListModel> ListMemberCoupon
        {
            // Unlike most list properties here, a missing data area yields null rather than an
            // empty list, so callers must check for null.
            get
            {
                // This null return comes before any list is built.
                if (data == null) return null;
                // This list is never returned; the result always comes from the deserializer
                // below.
                List<MemberCouponListModel> memberCouponList = new List<MemberCouponListModel>();
                // The coupon array goes through Formater.GetJsonArrayString before it is parsed.
                string jsonArrayStr = Formater.GetJsonArrayString(data);
                // Enum properties such as CouponType and State are filled from the numeric or
                // named values in the JSON.
                return JsonConvert.DeserializeObject<List<MemberCouponListModel>>(jsonArrayStr);
            }
        }
    }

    /// <summary>
    /// 会员优惠券
    /// </summary>
    public class MemberCouponModel
    {
        /// <summary>
        /// 主键
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 会员Id
        /// </summary>
        public long MemberId { get; set; }
        /// <summary>
        /// 优惠卷名称
        /// </summary>
        public string CouponName { get; set; }
        /// <summary>
        /// 优惠卷模板Id
        /// </summary>
        public long CouponId { get; set; }
        /// <summary>
        /// 券编号
        /// </summary>
        public string CouponNo { get; set; }
        /// <summary>
        /// 优惠卷类型
        /// </summary>
        public ECouponType CouponType { get; set; }
        /// <summary>
        /// 优惠卷类型描述
        /// </summary>
        public string CouponTypeTitle { get; set; }
        /// <summary>
        /// 优惠规则类型
        /// </summary>
        public EPromotionRuleType CouponRuleType { get; set; }
        /// <summary>
        /// 优惠规则类型
        /// </summary>
        public string CouponRuleTypeTitle { get; set; }
        /// <summary>
        /// 满减使用门槛金额
        /// </summary>
        public decimal FullAmount { get; set; }
        /// <summary>
        /// 优惠金额	
        /// </summary>
        public decimal CouponMonty { get; set; }
        /// <summary>
        /// 当前券已抵扣的金额
        /// </summary>
        public decimal DeductionMoney { get; set; }
        /// <summary>
        /// 券有效时间
        /// </summary>
        public DateTime? CouponTime { get; set; }
        /// <summary>
        /// 领取时间
        /// </summary>
        public DateTime? ReceiveTime { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string Remark { get; set; }
    }
    /// <summary>
    /// 会员优惠券
    /// </summary>
    public class MemberCouponListModel : MemberCouponModel
    {
        /// <summary>
        /// 优惠卷状态
        /// </summary>
        public ECoupongState State { get; set; }
        /// <summary>
        /// 优惠卷状态描述
        /// </summary>
        public string StateTitle { get; set; }
        /// <summary>
        /// 优惠使用时间
        /// </summary>
        public DateTime? UseTime { get; set; }
        /// <summary>
        /// 优惠使用门店Id
        /// </summary>
        public long? UseStoreId { get; set; }
        /// <summary>
        /// 优惠使用门店名称
        /// </summary>
        public string UseStoreName { get; set; }
        /// <summary>
        /// 就此领取人Id（此处是领取门店Id）
        /// </summary>
        public long? Personnel { get; set; }
        /// <summary>
        /// 优惠卷使用订单Id
        /// </summary>
        public long? UseOrderId { get; set; }
        /// <summary>
        /// 适用门店范围
        /// </summary>
        public EPromotionStoreRange StoreRange { get; set; }
        /// <summary>
        /// 适用门店范围描述
        /// </summary>
        public string StoreRangeTitle { get; set; }
    }
}
