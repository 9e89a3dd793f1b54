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
        /// 显示提示
        /// </summary>
        void ShowMessage(NoticeInfo info);
        /// <summary>
        /// 新的小程序订单
        /// </summary>
        void NewOrderArrived(long orderId);
    }
}
