/*
 * Order list for the mini-program channel, shown in the main content region, covering sale and
 * refund orders. The user picks a tab, a delivery or self-pickup list, a state and a date range;
 * GetQueryInfo turns these into one request, and GetData runs it off the UI thread and fills
 * StackResult with one list item per order. The view's fields and properties act as the shared
 * filter state, and _page carries the current page between calls. The pager, the tabs and the
 * search button all re-query through Find_Click, and Find_Click only resets to page one when it is
 * given a sender.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.RetailPos.UI.Control.Page;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderMiniView.xaml 的交互逻辑
    /// </summary>
    public partial class OrderMiniView : UserControl
    {

        /// <summary>
        /// Chooses the Loaded tab, the query's Type and the list item class. The two tab handlers
        /// change it only when it differs from the current value.
        /// </summary>
        public EOrderType OrderType { get; set; } = EOrderType.Sale;
        /// <summary>
        /// Picks which state list the combo box shows and how its index is mapped to a state.
        /// MailOrder_Click and SelfOrder_Click keep it in step with the combo box items.
        /// </summary>
        public EOrderDeliveryType OrderDeliveryType { get; set; } = EOrderDeliveryType.Delivery;
        //默认页码
        private int _page = 1;
        /// <summary>
        /// Sent as PageSize on every query, so a result of 30 orders comes back as three pages of
        /// 12.
        /// </summary>
        private int _pageSize = 12;

        /// <summary>
        /// Reset runs in the constructor, before Loaded. The first query therefore starts with the
        /// filters already cleared and state index 0.
        /// </summary>
        public OrderMiniView()
        {
            InitializeComponent();
            // The tab is checked from OrderType here and not in the constructor, so a caller can
            // set OrderType after creating the view and before it loads.
            this.Loaded += (s, e) =>
                {
                    if (OrderType == EOrderType.Sale)
                    {

                        RbMini.IsChecked = true;
                    }
                    else
                    {

                        RbMiniRefund.IsChecked = true;
                    }
                    GetData();
                };
            Reset();

            // Paging goes through Pager_GridPaging, which keeps the chosen page index instead of
            // returning to page one.
            this.pageInfo.GridPaging += new GridPagingEventHandler(Pager_GridPaging);
        }
        public void Pager_GridPaging(object sender, GridPagingEventArgs e)
        {
            this._page = e.PageIndex;
            // Passing a null sender is what keeps _page at the pager's index, because Find_Click
            // only resets _page when it gets a sender.
            this.Find_Click(null, null);
            this.ScrollResult.ScrollToTop();
        }

        /// <summary>
        /// The default DateTime.Now.Date is read once, when the static field is set up. A view
        /// created after midnight still gets the earlier date until Today_Click or Yesterday_Click
        /// sets it again.
        /// </summary>
        public static DependencyProperty BeginDateProperty = DependencyProperty.Register("BeginDate",
                                                                                         typeof(DateTime),
                                                                                         typeof(OrderMiniView),
                                                                                         new PropertyMetadata(DateTime.Now.Date));

        public static DependencyProperty EndDateProperty = DependencyProperty.Register("EndDate",
                                                                                         typeof(DateTime),
                                                                                         typeof(OrderMiniView),
                                                                                         new PropertyMetadata(DateTime.Now.Date));

        /// <summary>
        /// Nothing in this class reads or writes IsSaleOrder. The list kind is decided by
        /// OrderType.
        /// </summary>
        public static DependencyProperty IsSaleOrderProperty = DependencyProperty.Register("IsSaleOrder",
                                                                                        typeof(bool),
                                                                                        typeof(OrderMiniView),
                                                                                        new PropertyMetadata(true));


        /// <summary>
        /// Keyword is cleared by Reset and Clear_Click but is not copied into the query. Only
        /// OrderId and Tel reach the request.
        /// </summary>
        public static DependencyProperty KeywordProperty = DependencyProperty.Register("Keyword",
                                                                                       typeof(string),
                                                                                       typeof(OrderMiniView),
                                                                                       new PropertyMetadata(""));

        public static DependencyProperty TelProperty = DependencyProperty.Register("Tel",
                                                                                       typeof(string),
                                                                                       typeof(OrderMiniView),
                                                                                       new PropertyMetadata(""));

        public static DependencyProperty OrderIdProperty = DependencyProperty.Register("OrderId",
                                                                                       typeof(string),
                                                                                       typeof(OrderMiniView),
                                                                                       new PropertyMetadata(""));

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

        public string Tel
        {
            get { return (string)GetValue(TelProperty); }
            set { SetValue(TelProperty, value); }
        }

        public string OrderId
        {
            get { return (string)GetValue(OrderIdProperty); }
            set { SetValue(OrderIdProperty, value); }
        }

        /// <summary>
        /// Region registrations for a full page: layout, header, navigation, and this view in the
        /// main content.
        /// </summary>
        public static object[] GetViews()
        {
            return new object[] {
                new RegionView<MainLayout>("LayoutRegion","MainLayout"),
                new RegionView<HeadBar>("HeaderRegion","Header"),
                new RegionView<NavigationBar>("NavigationRegion","Navigation"),
                CurrentView()
            };
        }

        /// <summary>
        /// Only this view's registration in the main content region, for callers that swap the main
        /// content and keep the surrounding layout.
        /// </summary>
        public static object CurrentView()
        {
            return new RegionView<OrderMiniView>("MainContent", "OrderMiniView");
        }


        /// <summary>
        /// Leaves for the store order page, carrying over the current date range. MenuType 1
        /// together with Sale selects store sales there.
        /// </summary>
        private void RbShop_Click(object sender, RoutedEventArgs e)
        {
            var orderView = NavService.NavigateToPage<OrderView>();
            orderView.RbShop.IsChecked = true;
            orderView.MenuType = 1;
            orderView.OrderType = EOrderType.Sale;
            orderView.OrderTypeStack.Visibility = Visibility.Visible;
            orderView.BeginDate = this.BeginDate;
            orderView.EndDate = this.EndDate;
        }

        /// <summary>
        /// MenuType 2 with Refund selects store refunds. The state filter is hidden there, as refunds
        /// have no state choice.
        /// </summary>
        private void RbRefund_Click(object sender, RoutedEventArgs e)
        {
            var orderView = NavService.NavigateToPage<OrderView>();
            orderView.RbRefund.IsChecked = true;
            orderView.MenuType = 2;
            orderView.OrderTypeStack.Visibility = Visibility.Collapsed;
            orderView.OrderType = EOrderType.Refund;
            orderView.BeginDate = this.BeginDate;
            orderView.EndDate = this.EndDate;
        }

        private void RbMiniRefund_Click(object sender, RoutedEventArgs e)
        {
            if (OrderType != EOrderType.Refund)
            {
                OrderType = EOrderType.Refund;
                // Setting IsChecked from code does not raise Click, so MailOrder_Click is called
                // to swap the state list and delivery type with it.
                RbMail.IsChecked = true;
                MailOrder_Click(null, null);
                // The tab passes itself as sender, so Find_Click resets _page to 1 before the new
                // query runs.
                Find_Click(sender, null);
            }
        }

        private void RbMini_Click(object sender, RoutedEventArgs e)
        {
            if (OrderType != EOrderType.Sale)
            {
                OrderType = EOrderType.Sale;
                RbMail.IsChecked = true;
                MailOrder_Click(null, null);
                Find_Click(sender, null);
            }
        }
        /// <summary>
        /// Clears the text filters and selects state index 0, which GetQueryInfo treats as all
        /// states.
        /// </summary>
        void Reset()
        {
            Keyword = "";
            this.RbToday.IsChecked = true;
            CbOrderType.SelectedIndex = 0;
            OrderId = "";
            Tel = "";
        }

        /// <summary>
        /// The query is built here, on the UI thread, because GetQueryInfo reads dependency
        /// properties and the combo box. Those can only be read on the UI thread, not inside
        /// Task.Run.
        /// </summary>
        private void GetData()
        {
            GetSaleOrderRequestModel query = this.GetQueryInfo();

            // LoadingView covers the screen while the request runs. MovieNullView replaces it
            // afterwards in every case, including a null or failed result.
            NavService.NavigateToPage<LoadingView>();

            Task.Run(() =>
            {
                OperateResult<PageInfoResponseModel<SaleOrderInfoModel>> result = Api.OrderService.GetSaleOrderList(query);
                // Controls can only be changed on the UI thread, so the results are added through
                // the application dispatcher.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    // On a null or failed result, StackResult is not touched and the previous list
                    // stays on screen.
                    if (result != null && result.Successed)
                    {
                        if (OrderType == EOrderType.Sale)
                        {
                            // The old rows are cleared before new ones are added, so an empty
                            // result leaves an empty list and a hidden pager.
                            this.StackResult.Children.Clear();
                            if (result.Data.Data.Count() > 0)
                            {
                                foreach (var order in result.Data.Data)
                                {
                                    OrderMiniListItem OrderItem = new OrderMiniListItem(order);
                                    this.StackResult.Children.Add(OrderItem);
                                }
                                // The pager is shown only for two or more pages. For example, 10
                                // orders at page size 12 give one page, so the pager stays hidden.
                                this.pageInfo.Visibility = result.Data.PageCount >= 2 ? Visibility.Visible : Visibility.Collapsed;
                                this.pageInfo.ResetPage(result.Data.PageSize, result.Data.Page, result.Data.TotalCount);
                            }
                            else
                            {
                                this.pageInfo.Visibility = Visibility.Collapsed;
                            }


                        }
                        else
                        {
                            // Refund results use the same handling as sales, but each row is an
                            // OrderRefundListItem.
                            this.StackResult.Children.Clear();
                            if (result.Data.Data.Count() > 0)
                            {
                                foreach (var order in result.Data.Data)
                                {
                                    OrderRefundListItem OrderItem = new OrderRefundListItem(order);
                                    this.StackResult.Children.Add(OrderItem);
                                }
                                this.pageInfo.Visibility = result.Data.PageCount >= 2 ? Visibility.Visible : Visibility.Collapsed;
                                this.pageInfo.ResetPage(result.Data.PageSize, result.Data.Page, result.Data.TotalCount);
                            }
                            else
                            {
                                this.pageInfo.Visibility = Visibility.Collapsed;
                            }

                        }

                    }
                    NavService.NavigateToPage<MovieNullView>();
                });

            });
        }

        /// <summary>
        /// Builds the request from the current filters. The channel fields are always Online, Exist
        /// and SmallApp, while Type, DeliveryMethod and State follow the tabs and the combo box.
        /// </summary>
        private GetSaleOrderRequestModel GetQueryInfo()
        {
            GetSaleOrderRequestModel query = new GetSaleOrderRequestModel();

            // _page keeps its last value between queries. Only the pager, the tabs and the search button change it.
            query.Page = _page;
            query.PageSize = _pageSize;
            // This assumes a logged-in user with a store, since it dereferences Store without a
            // null check.
            query.StoreId = Api.LoginService.CurrentLoginUserInfo.Store.Id;
            query.StartTime = BeginDate;
            query.EndTime = EndDate;
            query.SaleType = EOrderSaleType.Online;
            query.SaleProductType = EOrderSaleProductType.Exist;
            query.Type = OrderType;
            query.MachineType = EMachineType.SmallApp;
            query.DeliveryMethod = OrderDeliveryType;
            
            // Only sale orders (Sale) send a State filter. Index 0 matches no case and leaves State
            // unset, which means all states. The index-to-state mapping must follow the item order
            // in ComboBoxSources.
            if (OrderType == EOrderType.Sale)
            {
                // The delivery list has five states after "all". Index 3 means Shipped here.
                if (OrderDeliveryType == EOrderDeliveryType.Delivery)
                {
                    switch (CbOrderType.SelectedIndex)
                    {
                        case 1:
                            query.State = EOrderState.NoPay;
                            break;
                        case 2:
                            query.State = EOrderState.NotYetShipped;
                            break;
                        case 3:
                            query.State = EOrderState.Shipped;
                            break;
                        case 4:
                            query.State = EOrderState.Complete;
                            break;
                        case 5:
                            query.State = EOrderState.Cancel;
                            break;
                    }
                }
                else
                {
                    // The self-pickup list has no Shipped state, so the indices shift. Index 3
                    // here means Complete, and index 4 means Cancel.
                    switch (CbOrderType.SelectedIndex)
                    {
                        case 1:
                            query.State = EOrderState.NoPay;
                            break;
                        case 2:
                            query.State = EOrderState.NotYetShipped;
                            break;
                        case 3:
                            query.State = EOrderState.Complete;
                            break;
                        case 4:
                            query.State = EOrderState.Cancel;
                            break;
                    }
                }
            }

            // Refunds drop the SmallApp machine filter and, because of the Sale check above, never
            // send a State filter.
            if (OrderType == EOrderType.Refund)
            {
                query.MachineType = null;
            }

            // Order number and phone are sent only when non-empty, so an empty box does not narrow
            // the search.
            if (!string.IsNullOrEmpty(this.OrderId))
            {
                query.OrderNo = this.OrderId;
            }

            if (!string.IsNullOrEmpty(this.Tel))
            {
                query.MemberMobile = Tel;
            }

            return query;
        }

        /// <summary>
        /// Sets both ends to the current date. This does not start a query; the user still has to
        /// press search.
        /// </summary>
        private void Today_Click(object sender, RoutedEventArgs e)
        {
            BeginDate = DateTime.Now.Date;
            EndDate = DateTime.Now.Date;
        }

        /// <summary>
        /// Both ends are set to the same day. For example, on the 10th both BeginDate and EndDate
        /// become the 9th.
        /// </summary>
        private void Yesterday_Click(object sender, RoutedEventArgs e)
        {
            BeginDate = DateTime.Now.Date.AddDays(-1);
            EndDate = DateTime.Now.Date.AddDays(-1);
        }

        /// <summary>
        /// Clears only Keyword. OrderId, Tel, the dates and the state choice are kept.
        /// </summary>
        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            Keyword = "";
        }

        private void Find_Click(object sender, RoutedEventArgs e)
        {
            // A click on the search button or a tab starts again from page one; pager calls pass no sender.
            if (sender != null) _page = 1;
            GetData();
        }

        /// <summary>
        /// Leaves this view for the verification code page. No filter or page state is passed
        /// along.
        /// </summary>
        private void Verify_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<VerifyCodeConformView>();
        }

        /// <summary>
        /// Changes the state list and the delivery type but does not run a query. The tab handlers
        /// call Find_Click after it themselves.
        /// </summary>
        private void MailOrder_Click(object sender, RoutedEventArgs e)
        {
            CbOrderType.ItemsSource = ComboBoxSources.MiniOrderMailStateCollection;
            OrderDeliveryType = EOrderDeliveryType.Delivery;
        }

        /// <summary>
        /// Switches to the shorter self-pickup state list that GetQueryInfo's second switch
        /// expects. As with MailOrder_Click, no new query is run here.
        /// </summary>
        private void SelfOrder_Click(object sender, RoutedEventArgs e)
        {
            CbOrderType.ItemsSource = ComboBoxSources.MiniOrderSelfStateCollection;
            OrderDeliveryType = EOrderDeliveryType.SelfMention;
        }
    }
}
