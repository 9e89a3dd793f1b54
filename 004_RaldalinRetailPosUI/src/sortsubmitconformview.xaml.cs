/*
 * Shows a confirmation with the number of uncounted items and reports whether the operator
 * confirms. Loaded copies Api.SortService.UnSortNum into Qty. Enter returns the pay content area
 * to PayNullView and then signals the confirmation through ErpEventCenter. Cancel and Esc only
 * navigate away and raise no signal.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.RetailPos.Style;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// Interaction logic for SortSubmitConformView.xaml
    /// </summary>
    public partial class SortSubmitConformView
    {
        /// <summary>
        /// Qty holds the number of uncounted items shown in the dialog; it is filled from
        /// Api.SortService.UnSortNum each time the view loads.
        /// </summary>
        public static DependencyProperty QtyProperty = DependencyProperty.Register(
            "Qty", typeof(int), typeof(SortSubmitConformView), new PropertyMetadata(default(int)));

        public SortSubmitConformView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
                {
                    Qty = Api.SortService.UnSortNum;
                    IsAlive = true;
                };
            Unloaded += (s, e) => { IsAlive = false; };

            // The Esc subscription is never removed, so IsAlive (true between Loaded and Unloaded)
            // keeps an unloaded instance from navigating.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive)
                    return;
                Cancel_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        public static object[] GetViews()
        {
            return new object[]
            {
                new RegionView<PayLayout>("PayRegion", "PayLayout"),
                CurrentView()
            };
        }

        public static object CurrentView()
        {
            // Frame 1 is the caller, so the view name comes from the type the calling method
            // belongs to; through GetViews this is SortSubmitConformView.
            var stackFrame = new StackTrace().GetFrame(1);
            var methodBase = stackFrame.GetMethod();
            return new RegionView<SortSubmitConformView>("PayContent", methodBase.ReflectedType.Name);
        }

        public int Qty
        {
            get { return (int)GetValue(QtyProperty); }
            set { SetValue(QtyProperty, value); }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<PayNullView>(true);
        }

        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<PayNullView>(true);
            // The confirmation is signalled only after navigating away, and Cancel_Click never
            // sends it.
            ErpEventCenter.SetUnsortConformed(true);
        }

    }
}
