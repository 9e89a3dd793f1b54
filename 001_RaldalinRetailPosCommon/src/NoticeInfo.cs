/*
 * Holds the content of a popup notice: its message, its NoticeType, the confirm and cancel
 * captions, and whether it closes by itself.
 */
using Raldalin.RetailPos.Common.Enums;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 弹窗信息
    /// </summary>
    public class NoticeInfo
    {
        public string Message { get; set; }
        public NoticeType Type { get; set; }
        public bool IsAutoClose { get; set; }
        public string TipConfirm { get; set; }
        public string TipCancel { get; set; }
        /// <summary>
        /// 自动关闭秒数
        /// </summary>
        public int Period { get; set; }
    }
}
