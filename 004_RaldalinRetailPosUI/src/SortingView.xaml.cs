/*
 * Searches stock-taking orders of the logged-in store, by order number or by creation date range,
 * and lists them as SortingTabItem rows. Loading resets the search to the last month and runs it
 * only when GoHelper.IsRefresh is set, so returning from an order opened here can keep the earlier
 * list.
 */
using Raldalin.RetailPos.Common.Request;
using Raldalin.RetailPos.Common.Response;
using Raldalin.RetailPos.Interface;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Raldalin.RetailPos.UI
{
    public partial class SortingView : UserControl
    {
        public SortingView()
        {
            InitializeComponent();
            // When refresh is off, the dates, code and rows on screen are left as they were.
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
            // The handler is subscribed through KeyEventCenter, so IsAlive keeps it to the loaded
            // view.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive)
                    return;

                Back_Click(null, null);
            };
        }
        #region Alive
        private bool IsAlive { get; set; }
        #endregion
        public static object[] GetViews()
        {
            return new object[]
            {
                new RegionView<MainLayout>("LayoutRegion",nameof(MainLayout)),
                new RegionView<HeadBar>("HeaderRegion","Header"),
                new RegionView<NavigationBar>("NavigationRegion", "Navigation"),
                CurrentView()
            };
        }
        public static object CurrentView()
        {
            // Frame 1 is the caller, so a call from GetViews gives "SortingView" as the region
            // view name.
            var method = (new System.Diagnostics.StackTrace()).GetFrame(1).GetMethod();
            return new RegionView<SortingView>("MainContent", method.ReflectedType.Name);
        }
        #region 
        public static DependencyProperty BeginDateProperty = DependencyProperty.Register("BeginDate", typeof(DateTime),
         typeof(SortingView), new PropertyMetadata(DateTime.Now));
        public static DependencyProperty EndDateProperty = DependencyProperty.Register("EndDate", typeof(DateTime),
         typeof(SortingView), new PropertyMetadata(DateTime.Now));
        public static DependencyProperty CodeProperty = DependencyProperty.Register("Code", typeof(string),
         typeof(SortingView), new PropertyMetadata(""));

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
        public string Code
        {
            get { return (string)GetValue(CodeProperty); }
            set { SetValue(CodeProperty, value); }
        }
        #endregion
        private void Back_Click(object sender, RoutedEventArgs e)
        {
            Api.NavService.NavigateToPage<SortView>(true);
        }

        /// <summary>
        /// Asks for state 1, first page, 10 per page, so at most one page of results is listed.
        /// </summary>
        private void Find_Click(object sender, RoutedEventArgs e)
        {
            // A typed code replaces the date range: with Code "42" only inventoryNo "42" is sent,
            // while an empty code sends no number and both dates as yyyy-MM-dd.
            var model = new StockTakingQueryRequestModel()
            {
                storeId = Api.LoginService.CurrentLoginUserInfo.Store.Id.ToString(),
                state = 1,
                Page = 1,
                inventoryNo = string.IsNullOrEmpty(Code) ? null: Code,
                createTimes = string.IsNullOrEmpty(Code) ? BeginDate.ToString("yyyy-MM-dd"):null,
                CreateTimes = string.IsNullOrEmpty(Code) ? EndDate.ToString("yyyy-MM-dd"):null,
                PageSize = 10
            };
            var result = Api.SortService.ResponseStockTakingQueryModel(model);
            StackSort.Children.Clear();

            foreach (var item in result.DataInfo.ListStockTakingInfo)
            {
                SortingTabItem orderItem = new SortingTabItem()
                {
                    SortId = item.no,
                    SortTime = item.createTime,
                    SortPlace = item.storeName,
                    SkuQty = item.number.ToString(),
                    Op = item.createUserName,
                    StocktakingInfo=item
                };
                StackSort.Children.Add(orderItem);
            }
        }
        private void Reset()
        {
            // The default range runs from one month ago to now.
            BeginDate = DateTime.Now.AddMonths(-1);
            EndDate = DateTime.Now;
            Code = "";
            StackSort.Children.Clear();
        }

        private void TbCode_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Typed text for which RegexHelper.IsMatchInt returns true is marked handled and does
            // not reach the box.
            e.Handled = RegexHelper.IsMatchInt(e.Text);
        }
    }
}
