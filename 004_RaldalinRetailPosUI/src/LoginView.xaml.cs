/*
 * Login page. On each load it fills the account from the login service's cached info, clears the
 * password and message, and focuses the account box if it is empty, else the password box.
 * Login_Click checks the credentials and shows the service's message on failure. On success it
 * caches the account and password, announces the login, starts the mini-order listener when that
 * is enabled, and navigates on.
 */
using Raldalin.RetailPos.Interface;
using System.Windows;
using System.Windows.Controls;
using static Raldalin.RetailPos.Interface.Api;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 登录：账号、密码，成功后进入登录后的页面
    /// </summary>
    public partial class LoginView : UserControl
    {
        public LoginView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                // The last account that logged in on this till is offered again.
                TbAccount.Text = Api.LoginService.GetCacheInfo?.UserName ?? "";
                TbPassword.Clear();
                TbMessage.Text = "";
                if (TbAccount.Text == "") TbAccount.Focus(); else TbPassword.Focus();
            };
        }

        public static object[] GetViews()
        {
            return new object[] { new RegionView<LoginLayout>(Regions.LoginRegion, "LoginLayout"), CurrentView() };
        }

        public static object CurrentView()
        {
            return new RegionView<LoginView>(Regions.LoginContent, "LoginView");
        }

        private void Login_Click(object sender, RoutedEventArgs e)
        {
            // The account is trimmed, but the password is sent exactly as typed.
            var result = Api.LoginService.Login(TbAccount.Text.Trim(), TbPassword.Password);
            if (!result.Successed)
            {
                TbMessage.Text = result.Message;
                return;
            }
            // The cache is saved only after a successful login, with the same trimmed account, so
            // the next load offers that account.
            Api.LoginService.SaveCacheInfo(TbAccount.Text.Trim(), TbPassword.Password);
            ErpEventCenter.Login();
            // The mini-app order alert, when switched on (ParaTipView), listens from log-in on.
            if (Api.OrderService.CanMiniOrderTip)
            {
                MqHelper.Initialization();
                MqHelper.StartTimer();
            }
            NavService.NavigateToPage<ShoppingCartView>();
            NavService.NavigateToPage<LoginNullView>();
        }

        /// <summary>
        /// 屏幕键盘
        /// </summary>
        private void Input_GotFocus(object sender, RoutedEventArgs e)
        {
            // Any input box that gets focus shows the on-screen keyboard; nothing in this view
            // hides it again.
            Keyboard.Visibility = Visibility.Visible;
        }
    }
}
