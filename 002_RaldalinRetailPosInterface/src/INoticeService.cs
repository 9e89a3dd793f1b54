using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 提醒服务
    /// </summary>
    public interface INoticeService
    {
        NoticeInfo NoticeInfo { get; }
        /// <summary>
        /// 新的小程序订单
        /// </summary>
        void NewOrderArrived(long orderId);
    }
}
