
namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// （查询积分规则接口）下行对象--系统所有积分设置信息
    /// </summary>
    public class AllIntegralSettingResponseModel
    {
        /// <summary>
        /// 消费金额
        /// </summary>		
        public int RatioAmount { get; set; }

        /// <summary>
        /// 获得积分
        /// </summary>		
        public int RatioIntegral { get; set; }

        /// <summary>
        /// 消费金额
        /// </summary>		
        public int DeductionRatioAmount { get; set; }

        /// <summary>
        /// 抵扣积分
        /// </summary>		
        public int DeductionRatioIntegral { get; set; }

        /// <summary>
        /// 抵扣类型 1比例抵扣2固定金额抵现3固定积分抵现
        /// </summary>		
        public EDeductionType DeductionType { get; set; }

        /// <summary>
        /// 固定金额(抵消费的金额)
        /// </summary>		
        public decimal DeductionMoney { get; set; }

        /// <summary>
        /// 固定积分(抵消费的积分)
        /// </summary>		
        public int DeductionIntegral { get; set; }

        /// <summary>
        /// 是否允许叠加积分优惠
        /// </summary>		
        public bool IsOverlapMarketing { get; set; }

        /// <summary>
        /// 抵扣的事件类型
        /// </summary>		
        public EIntegralDeductionEvent DeductionEventType { get; set; }

        /// <summary>
        /// 抵扣的事件类型名称
        /// </summary>		
        public string DeductionEventName { get; set; }

        /// <summary>
        /// 抵扣规则
        /// </summary>		
        public EDeductionRule DeductionRule { get; set; }

        /// <summary>
        /// 抵扣限额
        /// </summary>		
        public EDeductionLimit DeductionLimit { get; set; }
    }
}
