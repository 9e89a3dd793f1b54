using System;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 查询会员优惠券列表返回值
    /// </summary>
    public class GetMemberCouponListResponseModelcs : BaseModel
    {
        /// <summary>
        /// 会员id
        /// </summary>
        public long MemberId { get; set; }

        /// <summary>
        /// 优惠券名称
        /// </summary>
        public string CouponName { get; set; }

        /// <summary>
        /// 优惠券id
        /// </summary>
        public long CouponId { get; set; }

        /// <summary>
        /// 优惠券号
        /// </summary>
        public string CouponNo { get; set; }

        /// <summary>
        /// 优惠券类型
        /// </summary>
        public ECouponType CouponType { get; set; }

        /// <summary>
        /// 优惠券类型
        /// </summary>
        public string CouponTypeTitle { get; set; }


        /// <summary>
        /// 优惠券类型
        /// </summary>
        public EPromotionRuleType CouponRuleType { get; set; }

        /// <summary>
        /// 优惠券类型
        /// </summary>
        public string CouponRuleTypeTitle { get; set; }
        /// <summary>
        /// 满金额
        /// </summary>
        public decimal FullAmount { get; set; }

        /// <summary>
        /// 优惠券面额
        /// </summary>
        public decimal CouponMonty { get; set; }

        /// <summary>
        /// 抵扣金额：满减金额，折扣金额（1）
        /// </summary>
        public decimal DeductionMoney { get; set; }

        /// <summary>
        /// 优惠券有效时间
        /// </summary>
        public DateTime? CouponTime { get; set; }

        /// <summary>
        /// 领取时间
        /// </summary>
        public DateTime? ReceiveTime { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 优惠券状态
        /// </summary>
        public ECoupongState State { get; set; }

        /// <summary>
        /// 优惠券状态
        /// </summary>
        public string StateTitle { get; set; }
        #region 优惠券领取数量统计

        /// <summary>
        /// 优惠券使用时间
        /// </summary>
        public DateTime? UseTime { get; set; }

        /// <summary>
        /// 使用门店
        /// </summary>
        public long? UseStoreId { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string UseStoreName { get; set; }

        /// <summary>
        /// 导购员
        /// </summary>
        public long? Personnel { get; set; }

        /// <summary>
        /// 使用订单号
        /// </summary>
        public long? UseOrderId { get; set; }

        /// <summary>
        /// 门店适用范围：1表示全部门店，2表示部分适用门店
        /// </summary>
        public EPromotionStoreRange StoreRange { get; set; }

        /// <summary>
        /// 门店适用范围：1表示全部门店，2表示部分适用门店
        /// </summary>
        public string StoreRangeTitle { get; set; }

        #endregion
    }
}
