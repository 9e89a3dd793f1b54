/*
 * Shows the detail lines of the stock-taking record held in Api.SortService.CurrentStocktakingInfo
 * and submits their counted quantities as a confirmation. GetData runs on every load. It fills
 * StackSort with one checked SortDifferenceContentTabItem per line and stores the header fields
 * and the record Id that Submit_Click later sends. Submitting is refused while any row is
 * unchecked. A successful confirmation sets GoHelper's refresh flag and goes to SortView, while
 * Back or Esc clears the flag and returns to SortDifferenceConformView.
 */
namespace Raldalin.RetailPos.UI
{
    using Raldalin.RetailPos.Common;
    using Raldalin.RetailPos.Common.Request;
    using Raldalin.RetailPos.Interface;
    using static Raldalin.RetailPos.Interface.Api;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// SortDifferenceContentView.xaml 的交互逻辑
    /// </summary>
    public partial class SortDifferenceContentView : UserControl
    {
        /// <summary>
        /// Each default is the property's own name until GetData overwrites it from the response.
        /// </summary>
        public static DependencyProperty WarehouseProperty = DependencyProperty.Register("Warehouse", typeof(string), typeof(SortDifferenceContentView), new PropertyMetadata("Warehouse"));
        public static DependencyProperty SortIdProperty = DependencyProperty.Register("SortId", typeof(string), typeof(SortDifferenceContentView), new PropertyMetadata("SortId"));
        public static DependencyProperty SortTimeProperty = DependencyProperty.Register("SortTime", typeof(string), typeof(SortDifferenceContentView), new PropertyMetadata("SortTime"));
        public static DependencyProperty OpProperty = DependencyProperty.Register("Op", typeof(string), typeof(SortDifferenceContentView), new PropertyMetadata("Op"));

        public SortDifferenceContentView()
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
            // The static EscPressed subscription outlives unloading, so IsAlive limits it to the
            // loaded instance.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive)
                    return;
                Back_Click(null,null);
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
            var cms = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod();
            var m = cms.ReflectedType.Name;
            return new RegionView<SortDifferenceContentView>("MainContent", m);
        }

        public string Warehouse
        {
            get { return (string)GetValue(WarehouseProperty); }
            set { SetValue(WarehouseProperty, value); }
        }
        public string SortId
        {
            get { return (string)GetValue(SortIdProperty); }
            set { SetValue(SortIdProperty, value); }
        }
        public string SortTime
        {
            get { return (string)GetValue(SortTimeProperty); }
            set { SetValue(SortTimeProperty, value); }
        }
        public string Op
        {
            get { return (string)GetValue(OpProperty); }
            set { SetValue(OpProperty, value); }
        }
        /// <summary>
        /// A plain property rather than a dependency property: it holds the record id set by
        /// GetData and is sent with the confirmation in Submit_Click.
        /// </summary>
        public string Id { get; set; }
        private void Submit_Click(object sender, RoutedEventArgs e)
        {
            List<StackTakingConfirmlInfo> infos = new List<StackTakingConfirmlInfo>();
            var count=0;
            // The cast expects every child to be a SortDifferenceContentTabItem, which holds
            // because GetData adds only that type.
            foreach (SortDifferenceContentTabItem item in StackSort.Children)
            {
                // Unchecked rows are counted, not sent. For example, five rows with two unchecked
                // give count 2, a caution message, and no request.
                if (!item.IsCheck)
                {
                    count++;
                    continue;
                }
                StackTakingConfirmlInfo info = new StackTakingConfirmlInfo
                {
                    inventoryNum = item.ActQty,
                    id = item.Id
                };
                infos.Add(info);
            }
            if (count>0)
            {
                MessageCenter.ShowCautionMessage("有" + count + "件商品未确认。");
                return;
            }
            // Reaching here means every row was checked, so infos holds one entry per row.
            var result = Api.SortService.ResponseStockTakingConfirmModel(infos, Id);
            if (result.IsOk)
            {
                // The flag is set before navigating; SortDifferenceConformView's Loaded handler
                // reads it to decide whether to reset and query again. When IsOk is false, nothing
                // further happens here.
                GoHelper.SetRefresh(true);
                NavService.NavigateToPage<SortView>();
            }
        }

        private void Back_Click(object sender, RoutedEventArgs e)
        {
            // Clearing the flag makes SortDifferenceConformView's Loaded handler skip Reset and
            // its query.
            GoHelper.SetRefresh(false);
            NavService.NavigateToPage<SortDifferenceConformView>();
        }

        private void GetData()
        {
            // Requires CurrentStocktakingInfo to have been set before this view loads, since its
            // id selects the record to fetch.
            var response = Api.SortService.ResponseStockTakingListQueryIdModel(Api.SortService.CurrentStocktakingInfo.id);
            var lst = response.DataInfo.ListDetails;
            StackSort.Children.Clear();
            foreach (var item in lst)
            {
                // The counted quantity is shown only for lines already stock-taken, and other
                // lines get null. Every row starts checked, so Submit_Click goes ahead unless the
                // user unchecks one.
                SortDifferenceContentTabItem tab = new SortDifferenceContentTabItem
                {
                    GoodCode = item.barCode,
                    GoodName = item.productName,
                    Unit = item.unit,
                    Batch = item.batchNo,
                    ManuDate = Formater.GetDateSection(item.productionDate),
                    Qty = item.stockNum,
                    ActQty = item.isStockTaking ? item.inventoryNum : null,
                    Id = item.id,
                    IsCheck = true
                };
                StackSort.Children.Add(tab);
            }

            // Header fields are filled after the rows, and the Id stored here is the one
            // Submit_Click sends.
            Warehouse = response.DataInfo.storeName;
            SortId = response.DataInfo.no;
            SortTime = response.DataInfo.createTime;
            Op = response.DataInfo.createUserName;
            Id = response.DataInfo.id;
        }
    }
}
