/*
 * Shows a member's detail page with tabs for recharge orders, sales orders, coupons and membership
 * cards, each filled one page at a time from a service call into its own stack panel. One pager is
 * shared by all tabs: each tab click handler records the active tab in TabType and resets the page
 * to 1, and the pager event reads TabType to reload that same list at the new page. Each loader
 * clears its panel and builds a request from the logged-in user's company and store plus the
 * current member's id. It then adds one row control per returned item and sizes the pager from the
 * response. The page counts as alive only between Loaded and Unloaded, so the global Esc handler
 * navigates back only while it is shown.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.RetailPos.Style;
using Raldalin.RetailPos.UI.Control.Page;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 会员详情
    /// </summary>
    public partial class MemberInfoView : UserControl
    {
        /// <summary>
        /// 包含的视图
        /// </summary>
        /// <returns></returns>
        public static object[] GetViews()
        {
            // The three layout views fill the shared regions and the last entry places this page
            // in the main content region.
            return new object[]
            {
                new RegionView<MainLayout>("LayoutRegion", "MainLayout"),
                new RegionView<HeadBar>("HeaderRegion", "Header"),
                new RegionView<NavigationBar>("NavigationRegion", "Navigation"),
                CurrentView()
            };
        }


        /// <summary>
        /// 当前视图
        /// </summary>
        public static object CurrentView()
        {
            return new RegionView<MemberInfoView>("MainContent", "MemberInfoView");
        }

        /// <summary>
        /// One-based page index sent with every list request; it is reset to 1 whenever a tab is
        /// chosen, so a page reached on one tab is not requested on another.
        /// </summary>
        private int _page = 1;
        /// <summary>
        /// Rows per page sent to the services; the response's own page size is what the pager is
        /// reset with.
        /// </summary>
        private int _pageSize = 9;
        /// <summary>
        /// Active tab: 0 is the member info tab, and 1 to 4 are recharge, deal, voucher and card,
        /// matching the cases in Pager_GridPaging.
        /// </summary>
        private int TabType = 0;
        private bool IsAlive { get; set; }

        public MemberInfoView()
        {
            this.InitializeComponent();
            // Selecting the member radio button on load starts the page on the member info tab;
            // IsAlive is set here so Esc is handled only while the page is on screen.
            this.Loaded += (s, e) =>
            {
                RbMember.IsChecked = true;
                IsAlive = true;
            };
            this.Unloaded += (s, e) =>
            {
                IsAlive = false;
            };
            // EscPressed is a shared event, so every instance checks IsAlive and ignores the key
            // unless it is currently loaded.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!this.IsAlive)
                    return;
                Back_Click(null, null);
            };
            memberPageInfo.GridPaging += Pager_GridPaging;
          
        }
        /// <summary>
        /// Reloads whichever tab is active at the requested page; for example, being on the voucher
        /// tab (TabType 3) and moving to page 2 calls GetVoucherData with _page 2.
        /// </summary>
        public void Pager_GridPaging(object sender, GridPagingEventArgs e)
        {
            _page = e.PageIndex;
            switch (TabType)
            {
                case 1:
                    GetRechargeData(); break;
                case 2:
                    GetDealData(); break;
                case 3:
                    GetVoucherData(); break;
                case 4:
                    GetCardData();
                    break;
                // The member info tab has no list, so the pager is simply hidden.
                default:
                    memberPageInfo.Visibility = Visibility.Collapsed;
                    break;

            }
        }

        #region Events
        /// <summary>
        /// 返回
        /// </summary>
        private void Back_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<MemberView>();
        }

        /// <summary>
        /// 绑定会员卡
        /// </summary>
        private void Card_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<MemberCardBindingView>();
        }
        /// <summary>
        /// 充值
        /// </summary>
        private void Charge_Click(object sender, RoutedEventArgs e)
        {
            // Asks whether a shift is open before allowing a recharge.
            OperateResult<AppMyHomeModel> myHomeResult = Api.UserService.GetShiftsFlowing();
            // Only a successful answer saying no shift is open sends the user to sign in; a null
            // or failed result falls through to the recharge page.
            if (myHomeResult != null && myHomeResult.Successed && !myHomeResult.Data.IsShiftsFlowing)
            {
                NavService.NavigateToPage<ParaSignInView>();
                return;
            }
            // Cleared so the recharge page treats this as a recharge started from the member page
            // rather than from the cart.
            Api.RechargeService.IsRechargeFromCart = false;
            NavService.NavigateToPage<MemberCardRechargeView>();
        }
        /// <summary>
        /// 会员信息
        /// </summary>
        private void memberInfo_Click(object sender, RoutedEventArgs e)
        {
            // The info tab has no paging, so the shared pager is hidden when it is chosen.
            memberPageInfo.Visibility = Visibility.Collapsed;
        }

        private void ChargeInfo_Click(object sender, RoutedEventArgs e)
        {
            TabType = 1;
            // Start the new tab from its first page regardless of where the previous tab's pager
            // was.
            _page = 1;
            GetRechargeData();
        }

        private void DealInfo_Click(object sender, RoutedEventArgs e)
        {
            TabType = 2;
            _page = 1;
            GetDealData();
        }

        private void VoucherInfo_Click(object sender, RoutedEventArgs e)
        {
            TabType = 3;
            _page = 1;
            GetVoucherData();
        }

        private void CardInfo_Click(object sender, RoutedEventArgs e)
        {
            TabType = 4;
            _page = 1;
            GetCardData();
        }

        #endregion

        private void GetRechargeData()
        {
            // Old rows are removed before the request, so a failed call leaves the tab empty
            // rather than showing stale rows.
            StackCharge.Children.Clear();
            GetRechargeOrderListRequestModel requestModel =
                 new GetRechargeOrderListRequestModel
                 {
                     CompanyId = Api.LoginService.CurrentLoginUserInfo.CompanyId,
                     MemberId = Api.MemberService.CurrentMemberInfo.Id,
                     RechargeStoreId = Api.LoginService.CurrentLoginUserInfo.Store.Id,
                     PageSize = _pageSize,
                     Page = _page
                 };
            OperateResult<PageInfoResponseModel<GetRechargeOrderListResponseModel>> rechargeData = Api.MemberService.GetRechargeOrderList(requestModel);
            // A failed result shows its message; a null result shows nothing and leaves the
            // cleared panel empty.
            if (rechargeData != null && rechargeData.Successed)
            {
                // With no rows returned, the pager's visibility and page state are left as they
                // were.
                if (rechargeData.Data.Data.Count() > 0)
                {
                    foreach (var item in rechargeData.Data.Data)
                    {
                        MemberRechargeTabItem row = new MemberRechargeTabItem(item);
                        StackCharge.Children.Add(row);
                    }
                    // The pager appears only when there are at least two pages; with a PageCount
                    // of 1 it is collapsed.
                    memberPageInfo.Visibility = rechargeData.Data.PageCount >= 2 ? Visibility.Visible : Visibility.Collapsed;
                    // The pager is reset from the server's page size, page and total count so its
                    // buttons match what was actually returned.
                    memberPageInfo.ResetPage(rechargeData.Data.PageSize, rechargeData.Data.Page, rechargeData.Data.TotalCount);
                }
            }
            else if (rechargeData != null)
                MessageCenter.ShowCautionMessage(rechargeData.Message);
        }

        private void GetDealData()
        {
            // The request is limited to retail sales in the logged-in store for the current member
            // as buyer.
            StackDeal.Children.Clear();
            GetSaleOrderRequestModel requestModel = new GetSaleOrderRequestModel
            {
                Page = _page,
                PageSize = _pageSize,
                StoreId = Api.LoginService.CurrentLoginUserInfo.Store.Id,
                SaleType = EOrderSaleType.Retail,
                BuyerUid = Api.MemberService.CurrentMemberInfo.Id
            };
            OperateResult<PageInfoResponseModel<SaleOrderInfoModel>> orderListInfo = Api.OrderService.GetSaleOrderList(requestModel);
            if (orderListInfo != null && orderListInfo.Successed)
            {
                if (orderListInfo.Data.Data.Count() > 0)
                {
                    foreach (var item in orderListInfo.Data.Data)
                    {
                        // Cancelled orders are skipped after paging, so a page can show fewer than
                        // the page size while the pager still counts them in TotalCount.
                        if (item.State == EOrderState.Cancel)
                            continue;
                        MemberDealTabItem row = new MemberDealTabItem(item);
                        StackDeal.Children.Add(row);
                    }
                    memberPageInfo.Visibility = orderListInfo.Data.PageCount >= 2 ? Visibility.Visible : Visibility.Collapsed;
                    memberPageInfo.ResetPage(orderListInfo.Data.PageSize, orderListInfo.Data.Page, orderListInfo.Data.TotalCount);
                }
            }
            else if (orderListInfo != null)
                MessageCenter.ShowCautionMessage(orderListInfo.Message);
        }

        private void GetVoucherData()
        {
            // Coupons are requested by company and member only, without a store filter, unlike the
            // recharge and card lists.
            StackVoucher.Children.Clear();
            GetMemberCouponListRequestModel requestModel = new GetMemberCouponListRequestModel
            {
                CompanyId = Api.LoginService.CurrentLoginUserInfo.CompanyId,
                MemberId = Api.MemberService.CurrentMemberInfo.Id,
                Page = _page,
                PageSize = _pageSize
            };
            var cResult = Api.MemberService.GetMemberCouponList(requestModel);
            if (cResult != null && cResult.Successed)
            {
                if (cResult.Data.Data.Count() > 0)
                {
                    foreach (var item in cResult.Data.Data)
                    {
                        MemberVoucherTabItem row = new MemberVoucherTabItem(item);
                        StackVoucher.Children.Add(row);
                    }
                    memberPageInfo.Visibility = cResult.Data.PageCount >= 2 ? Visibility.Visible : Visibility.Collapsed;
                    memberPageInfo.ResetPage(cResult.Data.PageSize, cResult.Data.Page, cResult.Data.TotalCount);
                }
            }
            else if (cResult != null)
                MessageCenter.ShowCautionMessage(cResult.Message);
        }

        private void GetCardData()
        {
            // Cards are filtered by company, store and member.
            StackCard.Children.Clear();
            GetMemberShipCardListRequestModel requestModel = new GetMemberShipCardListRequestModel
            {
                CompanyId = Api.LoginService.CurrentLoginUserInfo.CompanyId,
                MemberId = Api.MemberService.CurrentMemberInfo.Id,
                StoreId = Api.LoginService.CurrentLoginUserInfo.Store.Id,
                Page = _page,
                PageSize = _pageSize
            };

            var cResult = Api.MemberService.GetMemberShipCardList(requestModel);
            if (cResult != null && cResult.Successed)
            {
                if (cResult.Data.Data.Count() > 0)
                {
                    foreach (var item in cResult.Data.Data)
                    {
                        MemberCardTabItem row = new MemberCardTabItem(item);
                        StackCard.Children.Add(row);
                    }
                    memberPageInfo.Visibility = cResult.Data.PageCount >= 2 ? Visibility.Visible : Visibility.Collapsed;
                    memberPageInfo.ResetPage(cResult.Data.PageSize, cResult.Data.Page, cResult.Data.TotalCount);
                }
            }
            else if (cResult != null)
                MessageCenter.ShowCautionMessage(cResult.Message);
        }
    }
}
