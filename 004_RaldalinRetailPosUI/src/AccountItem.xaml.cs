/*
 * A row in the account list. Its owner fills the string dependency properties for display and
 * usersInfo with the account itself. A mouse click on the row hands that account to the account
 * service and then opens the edit page. The role flags are plain properties and raise no change
 * notification.
 */
using Raldalin.RetailPos.Common.Response;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 账号列表的一行：点击后编辑该账号
    /// </summary>
    public partial class AccountItem : UserControl
    {
        /// <summary>
        /// These are registered with no metadata, so each shows null until it is set. Registering
        /// them as dependency properties is what lets the row's XAML bind to them.
        /// </summary>
        public static readonly DependencyProperty UserIdProperty = DependencyProperty.Register("UserId", typeof(string), typeof(AccountItem));
        public static readonly DependencyProperty UserProperty = DependencyProperty.Register("User", typeof(string), typeof(AccountItem));
        public static readonly DependencyProperty AccountProperty = DependencyProperty.Register("Account", typeof(string), typeof(AccountItem));
        public static readonly DependencyProperty RoleProperty = DependencyProperty.Register("Role", typeof(string), typeof(AccountItem));
        public static readonly DependencyProperty StatusProperty = DependencyProperty.Register("Status", typeof(string), typeof(AccountItem));
        public static readonly DependencyProperty LastLoginTimeProperty = DependencyProperty.Register("LastLoginTime", typeof(string), typeof(AccountItem));

        public AccountItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 该行的账号
        /// </summary>
        public UsersInfo usersInfo { get; set; }
        public bool IsSu { get; set; }
        public bool IsBoss { get; set; }
        public bool IsCashier { get; set; }
        public bool IsKeeper { get; set; }
        public bool IsSale { get; set; }

        /// <summary>
        /// 收银账号
        /// </summary>
        public string UserId
        {
            get { return (string)GetValue(UserIdProperty); }
            set { SetValue(UserIdProperty, value); }
        }

        /// <summary>
        /// 姓名
        /// </summary>
        public string User
        {
            get { return (string)GetValue(UserProperty); }
            set { SetValue(UserProperty, value); }
        }

        /// <summary>
        /// 手机号
        /// </summary>
        public string Account
        {
            get { return (string)GetValue(AccountProperty); }
            set { SetValue(AccountProperty, value); }
        }

        public string Role
        {
            get { return (string)GetValue(RoleProperty); }
            set { SetValue(RoleProperty, value); }
        }

        public string Status
        {
            get { return (string)GetValue(StatusProperty); }
            set { SetValue(StatusProperty, value); }
        }

        public string LastLoginTime
        {
            get { return (string)GetValue(LastLoginTimeProperty); }
            set { SetValue(LastLoginTimeProperty, value); }
        }

        /// <summary>
        /// CurrentUsersInfo is set before navigating, so it already holds this row's account when
        /// AccountEditView opens. A row whose usersInfo was never set hands over null.
        /// </summary>
        private void Edit_Click(object sender, MouseButtonEventArgs e)
        {
            Api.AccountService.CurrentUsersInfo = usersInfo;
            NavService.NavigateToPage<AccountEditView>();
        }
    }
}
