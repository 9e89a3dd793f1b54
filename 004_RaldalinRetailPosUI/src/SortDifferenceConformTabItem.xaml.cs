/*
 * Code-behind for a row control that shows one sort record, exposing its displayed values as
 * dependency properties so XAML bindings can set and observe them. The string properties default
 * to their own property names, and both boolean flags default to true. A separate plain
 * StocktakingInfo property carries the data object behind the row. The Conform_Click handler
 * copies that object into the shared Api.SortService.CurrentStocktakingInfo and then navigates to
 * SortDifferenceContentView.
 */
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI {
    /// <summary>
    /// SortDifferenceConformTabItem.xaml 的交互逻辑
    /// </summary>
    public partial class SortDifferenceConformTabItem : UserControl {
        /// <summary>
        /// Registered with a default equal to the property name, so an unset SortId reads back as
        /// the text "SortId" rather than null; SortTime, SortPlace, SkuQty and Op follow the same
        /// pattern.
        /// </summary>
        public static DependencyProperty SortIdProperty = DependencyProperty.Register("SortId",
            typeof(string),
            typeof(SortDifferenceConformTabItem),
            new PropertyMetadata("SortId"));
        public static DependencyProperty SortTimeProperty = DependencyProperty.Register("SortTime",
            typeof(string),
            typeof(SortDifferenceConformTabItem),
            new PropertyMetadata("SortTime"));
        public static DependencyProperty SortPlaceProperty = DependencyProperty.Register("SortPlace",
            typeof(string),
            typeof(SortDifferenceConformTabItem),
            new PropertyMetadata("SortPlace"));
        public static DependencyProperty SkuQtyProperty = DependencyProperty.Register("SkuQty",
            typeof(string),
            typeof(SortDifferenceConformTabItem),
            new PropertyMetadata("SkuQty"));
        public static DependencyProperty OpProperty = DependencyProperty.Register("Op",
            typeof(string),
            typeof(SortDifferenceConformTabItem),
            new PropertyMetadata("Op"));
        /// <summary>
        /// CanEdit and IsDiff both read back true until a caller sets them otherwise.
        /// </summary>
        public static DependencyProperty CanEditProperty = DependencyProperty.Register("CanEdit",
            typeof(bool),
            typeof(SortDifferenceConformTabItem),
            new PropertyMetadata(true));

        public static DependencyProperty IsDiffProperty = DependencyProperty.Register("IsDiff",
            typeof(bool),
            typeof(SortDifferenceConformTabItem),
            new PropertyMetadata(true));
        public SortDifferenceConformTabItem() {
            InitializeComponent();
        }
        /// <summary>
        /// These CLR wrappers only forward to GetValue and SetValue; WPF bindings set the
        /// dependency property directly and bypass them, so logic added here would not run for
        /// values set from XAML.
        /// </summary>
        public string SortId {
            get { return (string)GetValue(SortIdProperty); }
            set { SetValue(SortIdProperty, value); }
        }
        public string SortTime {
            get { return (string)GetValue(SortTimeProperty); }
            set { SetValue(SortTimeProperty, value); }
        }
        public string SortPlace {
            get { return (string)GetValue(SortPlaceProperty); }
            set { SetValue(SortPlaceProperty, value); }
        }
        public string SkuQty {
            get { return (string)GetValue(SkuQtyProperty); }
            set { SetValue(SkuQtyProperty, value); }
        }

        public string Op {
            get { return (string)GetValue(OpProperty); }
            set { SetValue(OpProperty, value); }
        }

        public bool CanEdit {
            get { return (bool)GetValue(CanEditProperty); }
            set { SetValue(CanEditProperty, value); }
        }
        public bool IsDiff {
            get { return (bool)GetValue(IsDiffProperty); }
            set { SetValue(IsDiffProperty, value); }
        }

        /// <summary>
        /// A plain auto-property, not a dependency property, so it cannot be bound and must be
        /// assigned in code before the click handler runs; if it is left unset, null is what gets
        /// stored in the shared service.
        /// </summary>
        public Common.Response.StockTakingInfo StocktakingInfo {
            get;
            set;
        }

        /// <summary>
        /// 复核
        /// </summary>
        private void Conform_Click(object sender, RoutedEventArgs e) {
            // The record goes into shared service state before navigation, so it is already in
            // place when the content page is opened.
            Api.SortService.CurrentStocktakingInfo = StocktakingInfo;
            NavService.NavigateToPage<SortDifferenceContentView>(true, null);
        }
    }
}
