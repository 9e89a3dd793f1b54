/*
 * Shows notices and new-order tips by passing them to ErpEventCenter. ShowMessage keeps the last
 * NoticeInfo so bound windows can read it. NewOrderArrived raises a ten-second, auto-closing tip
 * for a mini-program order and remembers that order's id.
 */
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 提示服务
    /// </summary>
    public class NoticeService : INoticeService
    {
        private NoticeInfo noticeInfo { get; set; }

        /// <summary>
        /// 提示信息，用于窗口内部绑定提示信息,更新提示
        /// </summary>
        public NoticeInfo NoticeInfo => noticeInfo;

        public void ShowMessage(NoticeInfo info)
        {
            noticeInfo = info;
            ErpEventCenter.ShowNotice(noticeInfo);
        }


        #region 小程序订单提示
        public long LatestMiniOrderId { get; set; }

        public void NewOrderArrived(long orderId)
        {
            MiniTipInfo ret = new MiniTipInfo
            {
                Message = "您有一笔新小程序订单，点击查看！",
                IsAutoClose=true,
                Period=10,
                OrderId=orderId
            };
            // This is set before ShowTip is called, so anything reading LatestMiniOrderId while
            // the tip is raised already sees this order.
            LatestMiniOrderId = orderId;
            ErpEventCenter.ShowTip(ret);
        }

        #endregion


    }
}
