/*
 * Shows one sorting entry as a user control whose text fields are string dependency properties,
 * and lets the user open the sorting order view in one of two modes. Both click handlers copy this
 * control's StocktakingInfo into the shared Api.SortService and set IsOrderScan to choose the
 * mode. They then navigate to SortingOrderView, so the context stays on that service before the
 * page change.
 */
using System;
using Raldalin.RetailPos.Interface;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using Raldalin.RetailPos.Common.Response;
using static Raldalin.RetailPos.Interface.Api;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// SortingTabItem.xaml 的交互逻辑
    /// </summary>
    public partial class SortingTabItem : UserControl
    {
        public SortingTabItem()
        {
            InitializeComponent();
        }

        #region DependencyProperty

        /// <summary>
        /// Each property's default value is its own name, so an unbound or unset field shows that
        /// literal text; for example, SortId displays "SortId".
        /// </summary>
        public static DependencyProperty SortIdProperty = DependencyProperty.Register("SortId", typeof(string), typeof(SortingTabItem), new PropertyMetadata("SortId"));
        public string SortId
        {
            get { return (string)GetValue(SortIdProperty); }
            set { SetValue(SortIdProperty, value); }
        }

        public static DependencyProperty SortTimeProperty = DependencyProperty.Register("SortTime", typeof(string), typeof(SortingTabItem), new PropertyMetadata("SortTime"));
        public string SortTime
        {
            get { return (string)GetValue(SortTimeProperty); }
            set { SetValue(SortTimeProperty, value); }
        }

        public static DependencyProperty SortPlaceProperty = DependencyProperty.Register("SortPlace", typeof(string), typeof(SortingTabItem), new PropertyMetadata("SortPlace"));
        public string SortPlace
        {
            get { return (string)GetValue(SortPlaceProperty); }
            set { SetValue(SortPlaceProperty, value); }
        }

        public static DependencyProperty SkuQtyProperty = DependencyProperty.Register("SkuQty", typeof(string), typeof(SortingTabItem), new PropertyMetadata("SkuQty"));
        public string SkuQty
        {
            get { return (string)GetValue(SkuQtyProperty); }
            set { SetValue(SkuQtyProperty, value); }
        }

        public static DependencyProperty OpProperty = DependencyProperty.Register("Op", typeof(string), typeof(SortingTabItem), new PropertyMetadata("Op"));
        public string Op
        {
            get { return (string)GetValue(OpProperty); }
            set { SetValue(OpProperty, value); }
        }

        /// <summary>
        /// This is a plain CLR property, not a dependency property, so XAML bindings cannot target
        /// it and no change notification fires. It must be assigned in code before either button is
        /// clicked, or the service receives null.
        /// </summary>
        public StockTakingInfo StocktakingInfo { get; set; }
        #endregion

        #region EventHandler

        private void Order_Click(object sender, RoutedEventArgs e)
        {
            //分拣服务
            Api.SortService.CurrentStocktakingInfo = StocktakingInfo;
            Api.SortService.CurrentStocktakingInfo = StocktakingInfo;
            // The service state is set before navigating because the next page follows
            // immediately; true selects the order mode, and the scan handler below sets false.
            Api.SortService.IsOrderScan = true;
            NavService.NavigateToPage<SortingOrderView>(true, null);
        }

        private void Scan_Click(object sender, RoutedEventArgs e)
        {
            Api.SortService.CurrentStocktakingInfo = StocktakingInfo;
            Api.SortService.IsOrderScan = false;
            NavService.NavigateToPage<SortingOrderView>(true, null);

        }

        #endregion
    }
}
