namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// Figures for the mobile home page. ShiftsFlowingId and ShiftsManageName only carry meaning
    /// while IsShiftsFlowing is true.
    /// </summary>
    public class AppMyHomeModel
    {
        /// <summary>
        /// 移动端首页今日销售金额
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 是否有在流动的班次
        /// </summary>
        public bool IsShiftsFlowing { get; set; }
        /// <summary>
        /// 在流动的班次id
        /// </summary>
        public long ShiftsFlowingId { get; set; }
        /// <summary>
        /// 在流动的班次名称
        /// </summary>
        public string ShiftsManageName { get; set; }
    }
}
