/*
 * A form for adding a store user. Its text and check-box dependency properties feed the form's
 * fields, and Reset clears them and focuses the name box each time the control loads. Enter_Click
 * builds a UsersInfo from them and sends it through Api.AccountService.CreateUserInfo. IsAlive
 * records whether the control is loaded, so the shared Esc handler acts only on a form that is on
 * screen. GetViews places PayLayout in PayRegion and this form in PayContent, and cancel, close
 * and Esc all lead to PayNullView.
 */
using System;
using System.Reflection;
using System.Diagnostics;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.RetailPos.Common.Response;
using Raldalin.RetailPos.Interface;
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.UI
{
    public partial class AccountAddView : UserControl
    {
        #region DependencyProperty
        /// <summary>
        /// These defaults do not survive loading, because Reset sets all four text properties to
        /// empty strings on every Loaded event.
        /// </summary>
        public static DependencyProperty AccountProperty = DependencyProperty.Register("Account", typeof(string), typeof(AccountAddView), new PropertyMetadata("收银账号"));
        public static DependencyProperty UserProperty = DependencyProperty.Register("User", typeof(string), typeof(AccountAddView), new PropertyMetadata("姓名"));
        public static DependencyProperty TelProperty = DependencyProperty.Register("Tel", typeof(string), typeof(AccountAddView), new PropertyMetadata("手机号"));
        public static DependencyProperty PwdProperty = DependencyProperty.Register("Pwd", typeof(string), typeof(AccountAddView), new PropertyMetadata("密码"));

        /// <summary>
        /// Each role flag backs a check box, and Enter_Click turns each true flag into one role id.
        /// </summary>
        public static DependencyProperty IsBossProperty = DependencyProperty.Register("IsBoss", typeof(bool), typeof(AccountAddView), new PropertyMetadata(false));

        public static DependencyProperty IsSaleProperty = DependencyProperty.Register("IsSale", typeof(bool), typeof(AccountAddView), new PropertyMetadata(false));

        public static DependencyProperty IsCashierProperty = DependencyProperty.Register("IsCashier", typeof(bool), typeof(AccountAddView), new PropertyMetadata(false));

        public static DependencyProperty IsKeeperProperty = DependencyProperty.Register("IsKeeper", typeof(bool), typeof(AccountAddView), new PropertyMetadata(false));
        #endregion
        public AccountAddView()
        {
            InitializeComponent();
            // Reset runs on every load, not only the first, so returning to the form starts from
            // an empty entry.
            this.Loaded += (s, e) =>
            {
                Reset();
                IsAlive = true;
            };
            this.Unloaded += (s, e) =>
            {
                IsAlive = false;
            };

            // This handler stays attached after the control unloads, so the IsAlive test is what
            // stops Esc from cancelling a form that is not on screen.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive)
                    return;
                 Cancel_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }


        #region  布局加载


        public static object[] GetViews()
        {
            return new object[]{
                             new RegionView<PayLayout>("PayRegion", "PayLayout"),
                             CurrentView()};
        }
        public static object CurrentView()
        {
            // Frame 1 of the stack trace is the method that called CurrentView, and its
            // ReflectedType name becomes the region view's name. Called from GetViews this yields
            // AccountAddView, but a call from another class's method would give that class's name
            // instead.
            MethodBase method = new StackTrace().GetFrame(1).GetMethod();
            return new RegionView<AccountAddView>("PayContent", method.ReflectedType.Name);
        }

        #endregion



        private void Close_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<PayNullView>(true);
        }


        /// <summary>
        /// An empty name stops the save with no message. Account and Pwd are not sent.
        /// </summary>
        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(User))
                return;

            // The user is always created as EUserType.Ordinary with state 1, whatever roles are
            // ticked, and Tel is sent as entered.
            UsersInfo info = new UsersInfo{
                type=(int)EUserType.Ordinary,
                userName=User,
                state=1,
                mobile=Tel
            };
            info.userName = User;
           
            // Role ids: 1 when IsBoss, 4 when IsSale, 2 when IsCashier, 3 when IsKeeper; with no
            // box ticked the list is empty.
            List<string > roleIds=new List<string>();
            if (IsBoss)
                roleIds.Add("1");
            if (IsSale)
                roleIds.Add("4");
            if (IsCashier)
                roleIds.Add("2");
            if (IsKeeper)
                roleIds.Add("3");
            // For example, ticking IsBoss and IsCashier gives the list "1", "2" in that order,
            // because the checks run boss, sale, cashier, keeper. Formater.GetListString turns
            // that list into the single storeRoleIds value.
            info.storeRoleIds = Formater.GetListString(roleIds);

            var result = Api.AccountService.CreateUserInfo(info);
            if (result.Successed)
            {
                MessageCenter.ShowMessage(NoticeDatas.TipAddSucceed);
                // On success the content region is first switched to PayNullView and then
                // AccountView is opened. On failure the form stays open with its entries, so they
                // can be corrected and submitted again.
                NavService.NavigateToPage<PayNullView>(true);
                NavService.NavigateToPage<AccountView>(true);
            }
            else
            {
                MessageCenter.ShowCautionMessage(result.Message);
            }
        }
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<PayNullView>(true);
        }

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
            set {SetValue(TelProperty, value); }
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

        /// <summary>
        /// Because Reset runs from Loaded, the name box is already in the visual tree when it takes
        /// focus.
        /// </summary>
        private void Reset()
        {
            Account = "";
            User = "";
            Pwd = "";
            Tel = "";
            IsBoss = false;
            IsCashier = false;
            IsSale = false;
            IsKeeper = false;
            TbUser.Focus();
        }

        /// <summary>
        /// Enter in the name box moves focus to the password box rather than submitting the form.
        /// </summary>
        private void TbUser_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                TbPwd.Focus();
            }
        }
    }
}
