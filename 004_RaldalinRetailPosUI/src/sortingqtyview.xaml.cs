/*
 * Lets the operator enter a counted quantity and pick a counting method for the stock-taking
 * detail held by Api.SortService. On load, GetData copies the product name and method into the
 * view and clears the quantity. Enter writes both back into that same detail object, raises the
 * sort-scan update, and returns the pay content area to PayNullView. Cancel and Esc leave without
 * writing anything.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// Interaction logic for SortingQtyView.xaml
    /// </summary>
    public partial class SortingQtyView
    {
        public SortingQtyView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
                {
                    GetData();
                    IsAlive = true;
                };
            Unloaded += (s, e) => { IsAlive = false; };

            // This subscription is never removed, so IsAlive (true between Loaded and Unloaded)
            // keeps an unloaded instance from navigating when Esc is pressed.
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
            // belongs to; when reached through GetViews it is SortingQtyView.
            var stackFrame = new StackTrace().GetFrame(1);
            var methodBase = stackFrame.GetMethod();
            return new RegionView<SortingQtyView>("PayContent", methodBase.ReflectedType.Name);
        }

        private void Close_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<PayNullView>(true);
        }

        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            // An empty quantity stops here with a tip, leaving the detail untouched and the view
            // open.
            if (string.IsNullOrEmpty(Qty))
            {
                var ret = MessageCenter.ShowMessage(NoticeDatas.TipQtyEmpty);
                return;
            }

            // The combo index is zero-based while mode is one-based, so index 1 stores mode 2;
            // GetData applies the reverse offset.
            Api.SortService.CurrentStockTakingDetail.mode = CbMethod.SelectedIndex + 1;
            Api.SortService.CurrentStockTakingDetail.inventoryNum = Qty;
            ErpEventCenter.SetSortScanUpdated();
            NavService.NavigateToPage<PayNullView>(true);
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<PayNullView>(true);
        }

        public static DependencyProperty GoodNameProperty = DependencyProperty.Register(
            "GoodName", typeof(string), typeof(SortingQtyView), new PropertyMetadata("GoodName"));

        public string GoodName
        {
            get { return (string)GetValue(GoodNameProperty); }
            set { SetValue(GoodNameProperty, value); }
        }

        public static DependencyProperty QtyProperty = DependencyProperty.Register(
            "Qty", typeof(string), typeof(SortingQtyView), new PropertyMetadata("Qty"));

        public string Qty
        {
            get { return (string)GetValue(QtyProperty); }
            set { SetValue(QtyProperty, value); }
        }

        public void GetData()
        {
            GoodName = Api.SortService.CurrentStockTakingDetail.productName;
            CbMethod.SelectedIndex = Api.SortService.CurrentStockTakingDetail.mode - 1;
            // This replaces the registered default text, so each visit starts with an empty box
            // that Enter_Click rejects until a value is typed.
            Qty = "";
            TbQty.Focus();
        }

        private void TbQty_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                Enter_Click(null, null);
            }
        }

        private void TbQty_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // A minus sign is accepted only with the caret at the start of the box.
            if (e.Text == "-")
            {
                if (TbQty.SelectionStart > 0)
                {
                    e.Handled = true;
                    return;
                }
            }
            // Setting Handled to true drops the keystroke, so input is rejected whenever the
            // helper returns true for the new text and the current box text.
            e.Handled = RegexHelper.IsMatchMinusDecimal(e.Text, TbQty.Text);
        }
    }
}
