/*
 * Takes the member payment password inside the pay layout. Enter or the Return key hands a
 * non-empty password to InputPassWord_CallBack, which the pay page sets. Escape or Cancel goes
 * back to PayView. Each load clears the box and focuses it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 会员支付密码输入
    /// The pay page pays with the password handed to InputPassWord_CallBack; this view stays up meanwhile, so a refused
    /// password can be typed again in TbPwd.
    /// </summary>
    public partial class InputPassWordView : UserControl
    {
        /// <summary>
        /// Receives the typed password. If it is unset, Enter does nothing beyond the empty check.
        /// </summary>
        public Action<string> InputPassWord_CallBack;

        public InputPassWordView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                TbPwd.Clear();
                TbPwd.Focus();
                IsAlive = true;
            };
            // IsAlive records whether the view is on screen, because the Escape subscription is to
            // a global event and stays attached after unload. Escape pressed elsewhere is ignored.
            Unloaded += (s, e) => IsAlive = false;
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Cancel_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        private void TbPwd_KeyDown(object sender, KeyEventArgs e)
        {
            // Return acts like the Enter button, including the empty-password warning.
            if (e.Key == Key.Return) Enter_Click(null, null);
        }

        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(TbPwd.Password))
            {
                MessageCenter.ShowCautionMessage("请输入支付密码");
                return;
            }
            InputPassWord_CallBack?.Invoke(TbPwd.Password);
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<PayView>();
        }

        public static object[] GetViews()
        {
            return new object[] { new RegionView<PayLayout>("PayRegion", "PayLayout"), CurrentView() };
        }

        public static object CurrentView()
        {
            return new RegionView<InputPassWordView>("PayContent", "InputPassWordView");
        }
    }
}
