using System.Collections.Generic;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// shiftsManageType chooses how the shiftsManage entries are read: 0 for a point in time, 1 for
    /// a period.
    /// </summary>
    public  class ShiftsManageResponseModel
    {
        /// <summary>
        /// 0 时间点自动交班：选择时间点单选框；　1 时间段自动交班：选择时间段单选框
        /// </summary>
        public int shiftsManageType { get; set; }
        /// <summary>
        /// Each entry gives its start and end as separate hour and minute ints. No range check is
        /// done here.
        /// </summary>
        public List<ShiftsManageDataResponseModel> shiftsManage { get; set; }
    }
    public class ShiftsManageDataResponseModel:BaseModel
    {
        /// <summary>
        /// 所属门店
        /// </summary>
        public string storeId { get; set; }
        /// <summary>
        /// 班次类型
        /// </summary>
        public int shiftsTypeId { get; set; }
        /// <summary>
        /// 班次名称
        /// </summary>
        public string  shiftsTypeName { get; set; }
        /// <summary>
        /// 班次开始时间小时
        /// </summary>
        public int startHour { get; set; }
        /// <summary>
        /// 班次开始时间分钟
        /// </summary>
        public int startMinute { get; set; }
        /// <summary>
        /// 班次结束时间小时
        /// </summary>
        public int endHour { get; set; }
        /// <summary>
        /// 班次结束时间分钟
        /// </summary>
        public int endMinute { get; set; }
    }
}
