using System;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 会员分页列表请求实体
    /// </summary>
    public class GetMemberListRequestModel : BaseRequestModel
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        public long CompanyId { get; set; }
        /// <summary>
        /// 门店id
        /// </summary>
        public long storeId { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string mobilePhone { get; set; }
        /// <summary>
        /// 会员真实姓名
        /// </summary>
        public string realName { get; set; }
        /// <summary>
        /// 会员等级
        /// </summary>
        public long? memberLevelId { get; set; }
        /// <summary>
        /// 会员申请记录Number
        /// </summary>  
        public string memberNo { get; set; }
        /// <summary>
        /// 创建开始时间
        /// </summary>
        public DateTime? createStartTime { get; set; }
        /// <summary>
        /// 创建结束时间
        /// </summary>
        public DateTime? createEndTime { get; set; }
    }
}
