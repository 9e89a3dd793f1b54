/*
 * Lists sale or refund orders for the current store page by page, filtered by date range, source,
 * order state and order number. The four radio tabs are tracked in MenuType. Tabs 1 and 2 query
 * here through Find_Click, GetData and GetQueryInfo, while tabs 3 and 4 hand the date range to
 * OrderMiniView and navigate away. GetData shows the loading page, runs the query off the UI
 * thread and fills StackResult back on the dispatcher. _page is shared between search and pager:
 * tab or search clicks reset it to 1, and pager events set it from the event.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Interface;
using Raldalin.RetailPos.Common;
using System.Threading.Tasks;
using Raldalin.RetailPos.UI.Control.Page;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderView.xaml 的交互逻辑
    /// </summary>
    public partial class OrderView : UserControl
    {
        /// <summary>
        /// MenuType records the chosen tab: 1 is sale, 2 is refund, and 3 and 4 are the mini views.
        /// GetView uses it to restore that tab each time the view is loaded.
        /// </summary>
        public int MenuType { get; set; } = 1;
        public EOrderType OrderType { get; set; } = EOrderType.Sale;

        /// <summary>
        /// _page is the page index sent with the next query. The page size is fixed at 12 rows.
        /// </summary>
        private int _page = 1;
        private int _pageSize = 12;

        /// <summary>
        /// The default date is evaluated once, when the type's static fields are initialized, not
        /// each time a view is created.
        /// </summary>
        public static DependencyProperty BeginDateProperty =
            DependencyProperty.Register("BeginDate", typeof(DateTime), typeof(OrderView), new PropertyMetadata(DateTime.Now.Date));

        public static DependencyProperty EndDateProperty =
            DependencyProperty.Register("EndDate", typeof(DateTime), typeof(OrderView), new PropertyMetadata(DateTime.Now.Date));

        public static DependencyProperty IsSaleOrderProperty =
               DependencyProperty.Register("IsSaleOrder", typeof(bool), typeof(OrderView), new PropertyMetadata(true));
               
        public static DependencyProperty KeywordProperty =
            DependencyProperty.Register("Keyword", typeof(string), typeof(OrderView), new PropertyMetadata(""));
        


        public OrderView()
        {
            InitializeComponent();
            // Every Loaded event re-runs GetView, so returning to this page repeats the last tab's
            // query.
            Loaded += (s, e) =>
            {
                GetView();
            };
            // Reset runs after InitializeComponent because it touches named controls. It sets an
            // empty keyword, today's range, the first source and the third state entry.
            Reset();
            pageInfo.GridPaging += Pager_GridPaging;
        }
        private void GetView()
        {
            RbShop.IsChecked=false;
            RbRefund.IsChecked=false;
            RbWx.IsChecked =false;
            RbWxRefund.IsChecked=false;

            // For tabs 1 and 2 the click handler is called with a null sender. This leaves _page
            // unchanged, so the page shown before leaving is queried again.
            switch (MenuType)
            {
                case 1:
                    RbShop.IsChecked=true;
                    RbShop_Click(null, null);
                    break;
                case 2:
                    RbRefund.IsChecked=true;
                    RbRefund_Click(null, null);
                    break;
                case 3:
                // Tabs 3 and 4 do not query here. They forward the current date range to
                // OrderMiniView.
                case 4:
                    var p = Api.NavService.NavigateToPage<OrderMiniView>();
                    p.BeginDate = BeginDate;
                    p.EndDate = EndDate;
                    break;
            }
        }

        public void Pager_GridPaging(object sender, GridPagingEventArgs e)
        {
            // Pager events carry the new page index. Find_Click gets a null sender so that index
            // is kept rather than reset to 1.
            _page = e.PageIndex;
            Find_Click(null, null);
        }


        private void RbShop_Click(object sender, RoutedEventArgs e)
        {
            MenuType = 1;
            OrderType = EOrderType.Sale;
            // The order-state filter is shown only for sales; GetQueryInfo also applies it only
            // for sales.
            OrderTypeStack.Visibility = Visibility.Visible;
            Find_Click(sender, null);
        }
        private void RbRefund_Click(object sender, RoutedEventArgs e)
        {
            MenuType = 2;
            OrderTypeStack.Visibility = Visibility.Collapsed;
            OrderType = EOrderType.Refund;
            Find_Click(sender, null);
        }
        private void Reset()
        {
            Keyword = "";
            RbToday.IsChecked = true;
            CbxSource.SelectedIndex = 0;
            CbOrderType.SelectedIndex = 2;
        }

        private void GetData()
        {
            GetSaleOrderRequestModel model = GetQueryInfo();
            // The loading page shows while the query runs on a worker thread. The result is
            // applied through the dispatcher because StackResult and pageInfo are UI objects.
            Api.NavService.NavigateToPage<LoadingView>();
            Task.Run(() =>
            {
                OperateResult<PageInfoResponseModel<SaleOrderInfoModel>> result = Api.OrderService.GetSaleOrderList(model);
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // On a null or failed result the existing rows stay as they are. In every
                    // case, the loading page is replaced by MovieNullView afterwards.
                    if (result != null && result.Successed)
                    {
                        // Sale results become OrderListItem rows and refund results become
                        // OrderRefundListItem rows. Otherwise both branches handle paging the same
                        // way.
                        if (OrderType == EOrderType.Sale)
                        {
                            StackResult.Children.Clear();
                            if (result.Data.Data.Count() > 0)
                            {
                                foreach (var item in result.Data.Data)
                                {
                                    OrderListItem o = new OrderListItem(item);
                                    StackResult.Children.Add(o);
                                }
                                // The pager appears only with at least two pages. For example, 13
                                // orders at 12 per page give 2 pages and show it. ResetPage takes
                                // size, page and total from the response.
                                pageInfo.Visibility = result.Data.PageCount >= 2 ? Visibility.Visible : Visibility.Collapsed;
                                pageInfo.ResetPage(result.Data.PageSize, result.Data.Page, result.Data.TotalCount);
                            }
                            else
                            {
                                // An empty result leaves the row stack cleared and hides the
                                // pager.
                                pageInfo.Visibility = Visibility.Collapsed;
                            }

                        }
                        else
                        {
                            StackResult.Children.Clear();
                            if (result.Data.Data.Count() > 0)
                            {
                                foreach (var item in result.Data.Data)
                                {
                                    OrderRefundListItem o = new OrderRefundListItem(item);
                                    StackResult.Children.Add(o);
                                }
                                pageInfo.Visibility = result.Data.PageCount >= 2 ? Visibility.Visible : Visibility.Collapsed;
                                pageInfo.ResetPage(result.Data.PageSize, result.Data.Page, result.Data.TotalCount);
                            }
                            else
                            {
                                pageInfo.Visibility = Visibility.Collapsed;
                            }
                        }
                    }
                    Api.NavService.NavigateToPage<MovieNullView>();
                }));
            });
        }

        private GetSaleOrderRequestModel GetQueryInfo()
        {
            // Sale type and product type are fixed. Page, dates and order type come from view
            // state, and source index 0 maps to APP while any other index maps to PC.
            var model = new GetSaleOrderRequestModel
            {
                Page = _page,
                PageSize = _pageSize,
                StoreId = Api.LoginService.CurrentLoginUserInfo.Store.Id,
                StartTime = BeginDate,
                EndTime = EndDate,
                SaleType = EOrderSaleType.Retail,
                SaleProductType = EOrderSaleProductType.Exist,
                MachineType = CbxSource.SelectedIndex == 0 ? EMachineType.APP : EMachineType.PC,
                Type = OrderType,
            };
            if (OrderType == EOrderType.Sale)
            {
                // State indexes 0, 1 and 2 map to no-pay, partial payment and complete; any other
                // index leaves State at its default. Reset selects index 2, so sales start
                // filtered to complete orders.
                switch (CbOrderType.SelectedIndex)
                {
                    case 0:
                        model.State = EOrderState.NoPay; break;
                    case 1:
                        model.State = EOrderState.PartialPayment; break;
                    case 2:
                        model.State = EOrderState.Complete; break;
                }
            }
            // An empty keyword sends no order number, so every order in the range matches.
            // Otherwise the keyword is sent as the order number.
            if (!string.IsNullOrEmpty(Keyword))
            {
                model.OrderNo = Keyword;
            }

            return model;

        }
        private void Today_Click(object sender, RoutedEventArgs e)
        {
            // Both quick ranges set start and end to the same day. Neither click starts a query by
            // itself.
            BeginDate = DateTime.Now.Date;
            EndDate = DateTime.Now.Date;
        }

        private void Yesterday_Click(object sender, RoutedEventArgs e)
        {
            BeginDate = DateTime.Now.Date.AddDays(-1);
            EndDate = DateTime.Now.Date.AddDays(-1);
        }

        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            Keyword = "";
        }
        /// <summary>
        /// Both tab handlers and the pager route through here, so every query path ends in GetData.
        /// </summary>
        private void Find_Click(object sender, RoutedEventArgs e)
        {
            // A click on the search button or a tab starts again from page one; pager calls pass no sender.
            if (sender != null) _page = 1;
            GetData();
        }
        private void Keyboard_Click(object sender, RoutedEventArgs e)
        {
            // Opens the keyboard selection and then focuses the code box so typed input goes to
            // the keyword.
            KeyEventCenter.SelectKeyboard();
            TbCode.Focus();
        }
        public DateTime BeginDate
        {
            get { return (DateTime)GetValue(BeginDateProperty); }
            set { SetValue(BeginDateProperty, value); }
        }
        public DateTime EndDate
        {
            get { return (DateTime)GetValue(EndDateProperty); }
            set { SetValue(EndDateProperty, value); }
        }
        public bool IsSaleOrder
        {
            get { return (bool)GetValue(IsSaleOrderProperty); }
            set { SetValue(IsSaleOrderProperty, value); }
        }
        public string Keyword
        {
            get { return (string)GetValue(KeywordProperty); }
            set { SetValue(KeywordProperty, value); }
        }
    

        /// <summary>
        /// Lists the region views for the layout, header, navigation bar and this page; CurrentView
        /// supplies the main-content entry.
        /// </summary>
        public static object[] GetViews()
        {
            return new object[]
            {
                new RegionView<MainLayout>("LayoutRegion", "MainLayout"),
                new RegionView<HeadBar>("HeaderRegion","Header"),
                new RegionView<NavigationBar>("NavigationRegion","Navigation"),
                OrderView.CurrentView()
            };
        }

        public static object CurrentView()
        {
            return new RegionView<OrderView>("MainContent", "OrderView");
        }

        private void RbWxRefund_Click(object sender, RoutedEventArgs e)
        {
            MenuType = 4;

            // Navigation returns the OrderMiniView instance, which is configured after being
            // shown: its refund tab is checked, the current dates are copied and its order type is
            // set to refund.
            var m = Api.NavService.NavigateToPage<OrderMiniView>();
            m.RbMiniRefund.IsChecked=true;
            m.BeginDate = BeginDate;
            m.EndDate = EndDate;
            m.OrderType = EOrderType.Refund; 
        }

        private void RbWx_Click(object sender, RoutedEventArgs e)
        {
            MenuType = 3;
            // Works like the refund mini tab, but checks the mini view's sale tab and sets the
            // sale order type.
            var m = Api.NavService.NavigateToPage<OrderMiniView>();
            m.RbMini.IsChecked=true;
            m.BeginDate = BeginDate;
            m.EndDate = EndDate;
            m.OrderType = EOrderType.Sale; 
        }
    }
}
