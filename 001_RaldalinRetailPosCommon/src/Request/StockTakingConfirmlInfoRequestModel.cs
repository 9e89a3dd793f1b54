/*
 * Holds request payloads for confirming, auditing and initialising a stocktaking sheet. Each
 * repeats the same string audit fields: companyId, create and update time and user, and id. None
 * of the classes holds any logic.
 */
namespace Raldalin.RetailPos.Common.Request
{
    public class StackTakingConfirmlInfo
    {
        /// <summary>
        /// 新建盘点单后生成的单号
        /// </summary>
        public string inventoryNum { get; set; }
        public string companyId { get; set; }

        public string createTime { get; set; }

        public string createUid { get; set; }

        public string updateTime { get; set; }

        public string updateUid { get; set; }

        public string id { get; set; }
    }

    /// <summary>
    /// The audit result travels in state, where 1 means passed and 2 means rejected, with a
    /// free-text auditNote beside it.
    /// </summary>
    public class StackTakingAuditInfo
    {
        /// <summary>
        /// 状态:1:审核通过，2:审核不通过
        /// </summary>
        public int state { get; set; }
        public string companyId { get; set; }

        public string createTime { get; set; }

        public string createUid { get; set; }

        public string updateTime { get; set; }

        public string updateUid { get; set; }

        public string id { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string auditNote { get; set; }
    }

    public class StackTakingInitialInfo
    {
        /// <summary>
        /// 盘点方式
        /// </summary>
        public int mode { get; set; }

        /// <summary>
        /// In StackTakingConfirmlInfo inventoryNum is a string, but here it is a nullable int, so
        /// leaving it unset keeps it null rather than 0.
        /// </summary>
        public int? inventoryNum { get; set; }
        public string companyId { get; set; }

        public string createTime { get; set; }

        public string createUid { get; set; }

        public string updateTime { get; set; }

        public string updateUid { get; set; }

        public string id { get; set; }
    }
}
