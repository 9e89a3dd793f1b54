namespace Raldalin.RetailPos.Common
{
    #region 收银员统计分析模型
    /// <summary>
    /// 收银员统计分析模型
    /// </summary>
    public class AnalyzeCashierItemModel
    {
        /// <summary>
        /// 收银员
        /// </summary>
        public string Cashier { get; set; }

        /// <summary>
        /// 交班日期
        /// </summary>
        public string HandTime { get; set; }

        /// <summary>
        /// 交班金额
        /// </summary>
        public string HandAmount { get; set; }

        /// <summary>
        /// 交班件数
        /// </summary>
        public string HandQty { get; set; }

        /// <summary>
        /// 班次
        /// </summary>
        public string Shift { get; set; }

        /// <summary>
        /// 上机时段
        /// </summary>
        public string ShiftPeriod { get; set; }
    }
    #endregion
}
