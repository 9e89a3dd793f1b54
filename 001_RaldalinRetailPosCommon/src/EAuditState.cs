using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{

    /// <summary>
    /// 审核状态
    /// </summary>
    [Description("审核状态")]
    public enum EAuditState
    {
        /// <summary>
        /// 未审核
        /// </summary>
        [Description("未审核")]
        Unaudited = 0,

        /// <summary>
        /// 审核通过
        /// </summary>
        [Description("审核通过")]
        AuditPass = 1,

        /// <summary>
        /// 审核未通过
        /// </summary>
        [Description("审核未通过")]
        AuditFailed = 2
    }
}
