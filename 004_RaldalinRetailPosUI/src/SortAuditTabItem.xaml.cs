/*
 * Code-behind for one stocktaking entry in an audit list. It exposes text fields and an editable
 * flag for binding, carries the entry's StockTakingInfo, and opens the audit contents page on
 * either button. Both click handlers first publish the entry through
 * Api.SortService.CurrentStocktakingInfo and then navigate, so the shared value is set before the
 * navigation call.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using Raldalin.RetailPos.Common.Request;
using Raldalin.RetailPos.Common.Response;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.RetailPos.Style;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// SortAuditTabItem.xaml 的交互逻辑
    /// </summary>
    public partial class SortAuditTabItem : UserControl
    {

        public SortAuditTabItem()
        {
            InitializeComponent();
        }
        public static DependencyProperty SortIdProperty = DependencyProperty.Register("SortId", typeof(string), typeof(SortAuditTabItem), new PropertyMetadata("SortId"));
        public string SortId
        {
            get { return (string)GetValue(SortIdProperty); }
            set { SetValue(SortIdProperty, value); }
        }

        public static DependencyProperty SortTimeProperty = DependencyProperty.Register("SortTime", typeof(string), typeof(SortAuditTabItem), new PropertyMetadata("SortTime"));
        public string SortTime
        {
            get { return (string)GetValue(SortTimeProperty); }
            set { SetValue(SortTimeProperty, value); }
        }

        public static DependencyProperty SortPlaceProperty = DependencyProperty.Register("SortPlace", typeof(string), typeof(SortAuditTabItem), new PropertyMetadata("SortPlace"));
        public string SortPlace
        {
            get { return (string)GetValue(SortPlaceProperty); }
            set { SetValue(SortPlaceProperty, value); }
        }

        public static DependencyProperty SkuQtyProperty = DependencyProperty.Register("SkuQty", typeof(string), typeof(SortAuditTabItem), new PropertyMetadata("SkuQty"));
        public string SkuQty
        {
            get { return (string)GetValue(SkuQtyProperty); }
            set { SetValue(SkuQtyProperty, value); }
        }

        public static DependencyProperty OpProperty = DependencyProperty.Register("Op", typeof(string), typeof(SortAuditTabItem), new PropertyMetadata("Op"));
        public string Op
        {
            get { return (string)GetValue(OpProperty); }
            set { SetValue(OpProperty, value); }
        }

        /// <summary>
        /// Unlike the string fields, this is a bool that defaults to true; nothing in this class
        /// changes it.
        /// </summary>
        public static DependencyProperty CanEditProperty = DependencyProperty.Register("CanEdit", typeof(bool), typeof(SortAuditTabItem), new PropertyMetadata(true));
        public bool CanEdit
        {
            get { return (bool)GetValue(CanEditProperty); }
            set { SetValue(CanEditProperty, value); }
        }

        /// <summary>
        /// A plain auto-property, not a dependency property, so it raises no change notification
        /// and cannot be a binding target. It stays null unless a caller assigns it.
        /// </summary>
        public StockTakingInfo StocktakingInfo { get; set; }

        private void Conform_Click(object sender, RoutedEventArgs e)
        {
            // Overwrites the shared current stocktaking with this row's value, null included,
            // before navigating.
            Api.SortService.CurrentStocktakingInfo = StocktakingInfo;

            NavService.NavigateToPage<SortAuditContentView>();
        }
        private void Detail_Click(object sender, RoutedEventArgs e)
        {
            // Same two steps as Conform_Click, in the same order, since the assignment must
            // precede the navigation call.
            Api.SortService.CurrentStocktakingInfo = StocktakingInfo;

            NavService.NavigateToPage<SortAuditContentView>();
        }

    }
}
