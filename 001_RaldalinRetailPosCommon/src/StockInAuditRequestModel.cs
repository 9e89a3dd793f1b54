namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 入库单审批请求实体
    /// </summary>
    public class StockInAuditRequestModel
    {
        /// <summary>
        /// 入库单Id
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 审批状态为通过或者拒绝
        /// </summary>
        public EAuditState AuditState { get; set; }
        /// <summary>
        /// 审批备注
        /// </summary>
        public string AuditNote { get; set; }
    }
}
