/*
 * Holds request bodies for shift handover. One records a signed cash amount against a shift id,
 * and the other carries a handover operation type with a list of shift records.
 */
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common.Request
{
    public class ShiftsFlowingCreateRequestModel
    {
        /// <summary>
        /// 变更金额,正数为增加金额,负数为减少金额
        /// </summary>
        public string amount { get; set; }

        /// <summary>
        /// 点击交班数据id,开启shifts必填
        /// </summary>
        public long shiftsId { get; set; }
    }

    public class ShiftsManageUpdateRequestModel
    {
        /// <summary>
        /// 交班操作类型：0交班，1点击交班，30条以上用批量
        /// </summary>
        public int shiftsManageType { get; set; }

        /// <summary>
        /// 交班数据
        /// </summary>
        public List<ShiftsManageDataResponseModel> shiftsManage { get; set; }
    }
}
