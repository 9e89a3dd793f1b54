using Raldalin.RetailPos.Common.Enums;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 获取储值订单列表的请求实体
    /// </summary>
    public class GetRechargeOrderListRequestModel : BaseRequestModel
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        public long CompanyId { get; set; }
        /// <summary>
        /// 充值类型（收银类型是POS）
        /// </summary> 
        public EErpMachineType? RechargeSource { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public long RechargeStoreId { get; set; }
        /// <summary>
        /// 会员ID
        /// </summary>
        public long MemberId { get; set; }
    }
}
