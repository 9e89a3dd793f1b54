/*
 * Edits one store account in the pay panel. On each load it copies the model in
 * Api.AccountService.CurrentUsersInfo into dependency properties that the XAML binds to. On save
 * it writes the edited name, role flags and state back into that same model and sends it through
 * UpdateUserInfo. Role checkboxes map to role ids "1" to "4", and the three state flags map to
 * state values 1 to 3, in both directions. Esc, the top-right close and the bottom-right cancel
 * all go to PayNullView, while a successful save goes through PayNullView to AccountView.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Response;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 账号编辑页面
    /// </summary>
    public partial class AccountEditView : UserControl
    {
        /// <summary>
        /// Account, User, Tel and Pwd default to label text. GetData replaces Account, User and Tel
        /// on each load, and nothing in this class assigns Pwd.
        /// </summary>
        public static DependencyProperty AccountProperty = DependencyProperty.Register(
            "Account",
            typeof(string),
            typeof(AccountEditView),
            new PropertyMetadata("收银账号"));

        public static DependencyProperty UserProperty = DependencyProperty.Register(
            "User",
            typeof(string),
            typeof(AccountEditView),
            new PropertyMetadata("姓名"));

        public static DependencyProperty TelProperty = DependencyProperty.Register(
            "Tel",
            typeof(string),
            typeof(AccountEditView),
            new PropertyMetadata("手机号"));

        public static DependencyProperty PwdProperty = DependencyProperty.Register(
            "Pwd",
            typeof(string),
            typeof(AccountEditView),
            new PropertyMetadata("密码"));

        /// <summary>
        /// The role and state flags default to false. GetData sets the role flags from
        /// storeRoleIds, and GetStatus sets at most one state flag to true and clears none.
        /// </summary>
        public static DependencyProperty IsBossProperty = DependencyProperty.Register(
            "IsBoss",
            typeof(bool),
            typeof(AccountEditView),
            new PropertyMetadata(false));

        public static DependencyProperty IsSaleProperty = DependencyProperty.Register(
            "IsSale",
            typeof(bool),
            typeof(AccountEditView),
            new PropertyMetadata(false));

        public static DependencyProperty IsCashierProperty = DependencyProperty.Register(
            "IsCashier",
            typeof(bool),
            typeof(AccountEditView),
            new PropertyMetadata(false));

        public static DependencyProperty IsKeeperProperty = DependencyProperty.Register(
            "IsKeeper",
            typeof(bool),
            typeof(AccountEditView),
            new PropertyMetadata(false));

        public static DependencyProperty IsNormalProperty = DependencyProperty.Register(
            "IsNormal",
            typeof(bool),
            typeof(AccountEditView),
            new PropertyMetadata(false));

        public static DependencyProperty IsPauseProperty = DependencyProperty.Register(
            "IsPause",
            typeof(bool),
            typeof(AccountEditView),
            new PropertyMetadata(false));

        public static DependencyProperty IsLogoutProperty = DependencyProperty.Register(
            "IsLogout",
            typeof(bool),
            typeof(AccountEditView),
            new PropertyMetadata(false));

        public AccountEditView()
        {
            InitializeComponent();
            // The fields are reloaded from Api.AccountService.CurrentUsersInfo on every load, so that
            // value must be set before this page is navigated to.
            Loaded += (s, e) =>
            {
                GetData();
                IsAlive = true;
            };
            Unloaded += (s, e) =>
            {
                IsAlive = false;
            };
            // EscPressed is a shared event that reaches every subscribed page, so this handler
            // acts only while IsAlive is true, that is, between Loaded and Unloaded.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Cancel_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        /// <summary>
        /// Names the regions this page needs: PayLayout in PayRegion, then this view in PayContent.
        /// </summary>
        public static object[] GetViews()
        {
            return new object[] {
                new RegionView<PayLayout>("PayRegion","PayLayout"),
                CurrentView()
            };
        }

        public static object CurrentView()
        {
            // Frame 1 is the calling method, and its ReflectedType supplies the view name; when
            // GetViews is the caller, the region view is registered as "AccountEditView".
            var method = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod();
            return new RegionView<AccountEditView>("PayContent", method.ReflectedType.Name);
        }

        /// <summary>
        /// 右上关闭
        /// </summary>
        private void Close_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<PayNullView>();
        }

        /// <summary>
        /// 右下保存
        /// </summary>
        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            // A null or empty name ends the save silently, with no message and no request.
            if (String.IsNullOrEmpty(User)) return;
            // The edits go into the CurrentUsersInfo model that GetData read from; the account,
            // mobile and password fields are not written here.
            var model = Api.AccountService.CurrentUsersInfo;
            model.userName = User;
            // Ids are added in the order boss, sale, cashier, keeper: ticking boss and cashier
            // gives "1", "2", and ticking all four gives "1", "4", "2", "3" before
            // Formater.GetListString builds storeRoleIds.
            var roleIds = new List<string>();
            if (IsBoss) roleIds.Add("1");
            if (IsSale) roleIds.Add("4");
            if (IsCashier) roleIds.Add("2");
            if (IsKeeper) roleIds.Add("3");
            model.storeRoleIds = Formater.GetListString(roleIds);
            // Later checks win, so if IsNormal and IsLogout are both true the state is 3; if no
            // flag is true, the model keeps the state it was loaded with.
            if (IsNormal) model.state = 1;
            if (IsPause) model.state = 2;
            if (IsLogout) model.state = 3;
            var result = Api.AccountService.UpdateUserInfo(model);
            if (result.Successed)
            {
                MessageCenter.ShowMessage(NoticeDatas.TipUpdateSucceed);
                // PayNullView closes this panel first; AccountView then fetches its page of users
                // in its own Loaded handler.
                NavService.NavigateToPage<PayNullView>();
                NavService.NavigateToPage<AccountView>();
            }
            else
            {
                // On failure the page stays open with the edited values still in place.
                MessageCenter.ShowCautionMessage(result.Message);
            }
        }

        /// <summary>
        /// 右下关闭
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<PayNullView>();
        }

        #region 自定义属性模块
        public string Account
        {
            get { return (string)GetValue(AccountProperty); }
            set { SetValue(AccountProperty, value); }
        }

        public string User
        {
            get { return (string)GetValue(UserProperty); }
            set { SetValue(UserProperty, value); }
        }

        public string Tel
        {
            get { return (string)GetValue(TelProperty); }
            set { SetValue(TelProperty, value); }
        }

        public string Pwd
        {
            get { return (string)GetValue(PwdProperty); }
            set { SetValue(PwdProperty, value); }
        }

        public bool IsBoss
        {
            get { return (bool)GetValue(IsBossProperty); }
            set { SetValue(IsBossProperty, value); }
        }

        public bool IsSale
        {
            get { return (bool)GetValue(IsSaleProperty); }
            set { SetValue(IsSaleProperty, value); }
        }

        public bool IsCashier
        {
            get { return (bool)GetValue(IsCashierProperty); }
            set { SetValue(IsCashierProperty, value); }
        }

        public bool IsKeeper
        {
            get { return (bool)GetValue(IsKeeperProperty); }
            set { SetValue(IsKeeperProperty, value); }
        }
        #endregion

        #region 基础数据
        /// <summary>
        /// 获取当前选择数据
        /// </summary>
        private void GetData()
        {
            // Each role flag is true when storeRoleIds contains that id, so a value containing "1"
            // and "2" sets IsBoss and IsCashier; a null storeRoleIds leaves all four flags false.
            var model = Api.AccountService.CurrentUsersInfo;
            User = model.userName;
            IsBoss = model.storeRoleIds != null && model.storeRoleIds.Contains("1");
            IsSale = model.storeRoleIds != null && model.storeRoleIds.Contains("4");
            IsCashier = model.storeRoleIds != null && model.storeRoleIds.Contains("2");
            IsKeeper = model.storeRoleIds != null && model.storeRoleIds.Contains("3");
            Account = model.account;
            Tel = model.mobile;
            GetStatus();
        }

        #region 状态
        public bool IsNormal
        {
            get { return (bool)GetValue(IsNormalProperty); }
            set { SetValue(IsNormalProperty, value); }
        }

        public bool IsPause
        {
            get { return (bool)GetValue(IsPauseProperty); }
            set { SetValue(IsPauseProperty, value); }
        }

        public bool IsLogout
        {
            get { return (bool)GetValue(IsLogoutProperty); }
            set { SetValue(IsLogoutProperty, value); }
        }

        private void GetStatus()
        {
            // State 1, 2 or 3 sets IsNormal, IsPause or IsLogout to true; any other value sets
            // nothing.
            switch (Api.AccountService.CurrentUsersInfo.state)
            {
                case 1:
                    IsNormal = true;
                    break;
                case 2:
                    IsPause = true;
                    break;
                case 3:
                    IsLogout = true;
                    break;
                default:
                    break;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// 用户名回车事件
        /// </summary>
        private void TbUser_KeyUp(object sender, KeyEventArgs e)
        {
            // Return in the name box moves focus to TbPwd and does not save.
            if (e.Key == Key.Return)
            {
                TbPwd.Focus();
            }
        }
    }
}
