/*
 * Shows modal notice windows owned by the application's main window and reports how the user
 * closed them. ShowMessage takes a ready-made NoticeInfo, while the other methods build one from a
 * text plus fixed or passed captions, notice type and auto-close period, then show it the same
 * way. Each call blocks in ShowDialog until the window closes and then returns the window's IsOk.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Enums;
using System.Windows;

namespace Raldalin.RetailPos.UI
{
    public class MessageCenter
    {
        /// <summary>
        /// 显示提示框
        /// </summary>
        /// <param name="info">提示消息框内容</param>
        /// <returns>确定按钮：true,取消或直接叉消窗口：false</returns>
        public static bool? ShowMessage(NoticeInfo info)
        {
            // Owner is read from Application.Current.MainWindow at call time, so the dialog is
            // tied to whichever window is the main one when the notice is raised.
            var win = new NoticeWindow(info)
            {
                Owner = Application.Current.MainWindow
            };
            win.ShowDialog();
            // IsOk is read only after ShowDialog returns, so the value reflects how the window was
            // finally closed.
            return win.IsOk;
        }


        /// <summary>
        /// 成功提示消息框
        /// </summary>
        /// <param name="value">文本</param>
        /// <returns></returns>
        public static bool? ShowSucceedMessage(string value)
        {
            // Auto-closing success notice with a blank confirm caption and a single cancel-side
            // caption; Period 3 is handed to the window together with IsAutoClose.
            NoticeInfo info = new NoticeInfo()
            {
                Message = value,
                Type = NoticeType.Succeed,
                IsAutoClose = true,
                TipConfirm = "",
                TipCancel = "确定",
                Period =3
            };
            var win = new NoticeWindow(info)
            {
                Owner = Application.Current.MainWindow
            };
            win.ShowDialog();
            return win.IsOk;
        }
        /// <summary>
        /// 成Warning息框
        /// </summary>
        /// <param name="value">文本</param>
        /// <returns></returns>
        public static bool? ShowCautionMessage(string value)
        {
            // Same as the succeed notice apart from Type Caution.
            NoticeInfo info = new NoticeInfo()
            {
                Message = value,
                Type = NoticeType.Caution,
                IsAutoClose = true,
                TipConfirm = "",
                TipCancel = "确定",
                Period = 3
            };
            var win = new NoticeWindow(info)
            {
                Owner = Application.Current.MainWindow
            };
            win.ShowDialog();
            return win.IsOk;
        }

        /// <summary>
        /// 成Warning息框
        /// </summary>
        /// <param name="value">文本</param>
        /// <returns></returns>
        public static bool? ShowCautionMessage(string value,bool isAutoClose)
        {
            // Unlike the one-argument overload, this sets captions on both buttons and a Period of
            // 4, and the caller decides whether the notice closes by itself.
            NoticeInfo info = new NoticeInfo()
            {
                Message = value,
                Type = NoticeType.Caution,
                IsAutoClose = isAutoClose,
                TipConfirm = "重新激活",
                TipCancel = "返回",
                Period = 4
            };
            var win = new NoticeWindow(info)
            {
                Owner = Application.Current.MainWindow
            };
            win.ShowDialog();
            return win.IsOk;
        }

        public static bool? ShowCautionMessage(string value, int time)
        {
            // The time argument drives both fields: any positive value turns auto-close on with
            // that period, while 0 or a negative value leaves the notice open and is still passed
            // as Period; for example time 5 gives IsAutoClose true and Period 5.
            NoticeInfo info = new NoticeInfo()
            {
                Message = value,
                Type = NoticeType.Caution,
                IsAutoClose = time>0?true:false,
                TipConfirm = "",
                TipCancel = "返回",
                Period = time
            };
            var win = new NoticeWindow(info)
            {
                Owner = Application.Current.MainWindow
            };
            win.ShowDialog();
            return win.IsOk;
        }

    }
}
