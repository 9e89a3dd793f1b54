/*
 * Searches the current store's stock-taking records and shows each match as a
 * SortDifferenceConformTabItem in StackSort. Find_Click builds the query from SortId, the
 * BeginDate/EndDate range and the RbYes choice. It runs again whenever either radio button is
 * clicked. When GoHelper.IsRefresh is set as the view loads, Reset restores the default filters
 * before that query. Esc returns to SortView, but only while IsAlive marks the view as loaded.
 */
namespace Raldalin.RetailPos.UI
{
    using System;
    using Raldalin.RetailPos.Common;
    using Raldalin.RetailPos.Common.Request;
    using Raldalin.RetailPos.Interface;
    using static Raldalin.RetailPos.Interface.Api;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// SortDifferenceConformView.xaml 的交互逻辑
    /// </summary>
    public partial class SortDifferenceConformView : UserControl
    {
        /// <summary>
        /// The default value is the literal property name, which Reset replaces with an empty
        /// string.
        /// </summary>
        public static DependencyProperty SortIdProperty = DependencyProperty.Register("SortId", typeof(string), typeof(SortDifferenceConformView), new PropertyMetadata("SortId"));
        /// <summary>
        /// DateTime.Now here is read once, when the static field initializes, so every instance
        /// shares that moment as its default; Reset assigns fresh dates.
        /// </summary>
        public static DependencyProperty BeginDateProperty = DependencyProperty.Register("BeginDate", typeof(DateTime), typeof(SortDifferenceConformView), new PropertyMetadata(DateTime.Now));
        public static DependencyProperty EndDateProperty = DependencyProperty.Register("EndDate", typeof(DateTime), typeof(SortDifferenceConformView), new PropertyMetadata(DateTime.Now));

        public SortDifferenceConformView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                if (GoHelper.IsRefresh)
                {
                    Reset();
                    Find_Click(null, null);
                }
                IsAlive = true;
            };
            Unloaded += (s, e) =>
            {
                IsAlive = false;
            };
            // EscPressed is a static event and this handler stays subscribed after unloading, so
            // the IsAlive check keeps an unloaded instance from navigating.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive)
                    return;
                Back_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }
        public static object[] GetViews()
        {
            return new object[]
            {
                new RegionView<MainLayout>("LayoutRegion", "MainLayout"),
                new RegionView<HeadBar>("HeaderRegion", "Header"),
                new RegionView<NavigationBar>("NavigationRegion", "Navigation"),
                CurrentView()
            };
        }
        public static object CurrentView()
        {
            // Frame 1 is the caller, so the region name is the name of the type whose method
            // called CurrentView; called from GetViews, that is this type.
            var cms = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod();
            var m = cms.ReflectedType.Name;
            return new RegionView<SortDifferenceConformView>("MainContent", m);
        }

        public string SortId
        {
            get { return (string)GetValue(SortIdProperty); }
            set { SetValue(SortIdProperty, value); }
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

        private void Submit_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Back_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<SortView>();
        }

        private void Find_Click(object sender, RoutedEventArgs e)
        {
            // Only the first page of at most ten records in state 1 is requested. isDiff is false
            // unless the Yes button is checked.
            var request = new StockTakingQueryRequestModel
            {
                storeId = Api.LoginService.CurrentLoginUserInfo.Store.Id.ToString(),
                state = 1,
                Page = 1,
                inventoryNo = string.IsNullOrEmpty(SortId)?null:SortId,
                PageSize = 10,
                isDiff = RbYes.IsChecked == true
            };
            // The date range is sent only when no inventory number is given; with a number,
            // inventoryNo alone filters.
            if (string.IsNullOrEmpty(SortId))
            {
                request.createTimes = BeginDate.ToString("yyyy-MM-dd");
                request.CreateTimes = EndDate.ToString("yyyy-MM-dd");
            }

            var result = Api.SortService.ResponseStockTakingQueryModel(request);
            // Old rows are cleared only after the service call returns, so a call that throws
            // leaves the previous list in place.
            StackSort.Children.Clear();
            foreach (var item in result.DataInfo.ListStockTakingInfo)
            {
                SortDifferenceConformTabItem tab = new SortDifferenceConformTabItem
                {
                    SortId = item.no,
                    SortTime = item.createTime,
                    SortPlace = item.storeName,
                    SkuQty = item.number.ToString(),
                    Op = item.createUserName,
                    StocktakingInfo = item,
                    IsDiff = RbYes.IsChecked == true
                };
                StackSort.Children.Add(tab);
            }
        }

        private void Reset()
        {
            BeginDate = DateTime.Now.AddMonths(-1);
            EndDate = DateTime.Now;
            SortId = "";
            StackSort.Children.Clear();
            // Setting IsChecked in code does not raise Click, so this causes no extra query; the
            // Loaded handler calls Find_Click itself.
            RbYes.IsChecked = true;
        }

        private void RbYes_Click(object sender, RoutedEventArgs e)
        {
            Find_Click(null, null);
        }

        private void RbNo_Click(object sender, RoutedEventArgs e)
        {
            Find_Click(null, null);
        }

        private void TbCode_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = RegexHelper.IsMatchInt(e.Text);
        }
    }
}
