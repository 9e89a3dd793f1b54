using System;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 获取班次模型列表请求模型PC端
    /// </summary>
    public class GetShiftsFlowingPagerRequestModel : BaseRequestModel
    {
        /// <summary>
        /// 门店Id
        /// </summary>
        public long? StoreId { get; set; }

        /// <summary>
        /// 班次状态
        /// </summary>
        public EShiftsFlowingState? State { get; set; }

        /// <summary>
        /// 收银员ID
        /// </summary>
        public long? CashierUid { get; set; }

        /// <summary>
        /// 班次创建开始时间
        /// </summary>
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// 班次创建结束时间
        /// </summary>
        public DateTime? EndDate { get; set; }
    }

    /// <summary>
    /// 交班模型请求模型
    /// </summary>
    public class ShiftsFlowingPassRequestModel
    {
        /// <summary>
        /// 班次ID
        /// </summary>
        public long id { get; set; }

        /// <summary>
        /// 期末金额
        /// </summary>
        public double endAmount { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
    }

}
