/*
 * Lists the store's accounts one page at a time. GetData asks Api.AccountService.GetUsersPage for
 * the page held in _page and adds one AccountItem per user to StackResult, with role flags and a
 * role label derived from storeRoleIds. The pager raises GridPaging, which stores the chosen page
 * and fetches again; Loaded also fetches, using the page last chosen.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Response;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.RetailPos.UI.Control.Page;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 账号列表页面
    /// </summary>
    public partial class AccountView : UserControl
    {
        public AccountView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                GetData();
                IsAlive = true;
            };
            Unloaded += (s, e) =>
            {
                IsAlive = false;
            };
            // Esc goes to ShopView, but only while this view is loaded.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Cancel_Click(null, null);
            };
            //绑定分页
            pageInfo.GridPaging += new GridPagingEventHandler(Pager_GridPaging);
        }

        private bool IsAlive { get; set; }

        /// <summary>
        /// Starts at 1 and changes only through Pager_GridPaging.
        /// </summary>
        private int _page = 1;

        public static object[] GetViews()
        {
            // Unlike the edit and add pages, this page sits in MainContent under the main layout,
            // with header and navigation bars.
            return new object[] {
                new RegionView<MainLayout>("LayoutRegion","MainLayout"),
                new RegionView<HeadBar>("HeaderRegion","Header"),
                new RegionView<NavigationBar>("NavigationRegion","Navigation"),
                CurrentView()
            };
        }

        public static object CurrentView()
        {
            var method = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod();
            return new RegionView<AccountView>("MainContent", method.ReflectedType.Name);
        }

        /// <summary>
        /// 右下关闭Button
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<ShopView>();
        }

        #region 基础数据
        /// <summary>
        /// 获取
        /// </summary>
        private void GetData()
        {
            // The list is cleared before the request, so a failed request leaves it empty and the
            // pager unchanged.
            StackResult.Children.Clear();
            var result = Api.AccountService.GetUsersPage(_page);
            if (result.Successed)
            {
                foreach (var item in result.Data.Data)
                {
                    var innerView = new AccountItem()
                    {
                        usersInfo = item,
                        IsSu = item.type == (int)EUserType.Supper,
                        User = item.userName,
                        UserId = item.account,
                        IsBoss = item.storeRoleIds.Contains("1"),
                        IsCashier = item.storeRoleIds.Contains("2"),
                        IsKeeper = item.storeRoleIds.Contains("3"),
                        IsSale = item.storeRoleIds.Contains("4"),
                        Account = item.mobile,
                        LastLoginTime = item.lastLoginTime,
                        Status = DataConverter.Int2UserState(item.state)
                    };
                    // Role names follow the order boss, sale, keeper, cashier, which differs from
                    // the id order; ids "1" and "2" give 店长 then 收银员.
                    var roleNames = new List<string>();
                    if (innerView.IsBoss) roleNames.Add("店长");
                    if (innerView.IsSale) roleNames.Add("导购员");
                    if (innerView.IsKeeper) roleNames.Add("仓管员");
                    if (innerView.IsCashier) roleNames.Add("收银员");
                    innerView.Role = Formater.GetListString(roleNames);
                    StackResult.Children.Add(innerView);
                }
                // The pager is shown only when there are at least two pages; with one page it is
                // collapsed but still reset.
                this.pageInfo.Visibility = result.Data.PageCount >= 2 ?
                    Visibility.Visible :
                    Visibility.Collapsed;
                this.pageInfo.ResetPage(result.Data.PageSize, result.Data.Page, result.Data.TotalCount);
            }
        }
        #endregion

        /// <summary>
        /// 右下新增Button
        /// </summary>
        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<AccountAddView>();
        }

        /// <summary>
        /// 分页
        /// </summary>
        public void Pager_GridPaging(object sender, GridPagingEventArgs e)
        {
            // The page is stored before fetching, so a later Loaded fetches this same page.
            _page = e.PageIndex;
            GetData();
        }
    }
}
