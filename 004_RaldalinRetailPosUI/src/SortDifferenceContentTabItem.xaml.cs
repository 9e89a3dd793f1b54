/*
 * Represents one row of item data: a good's code, name, unit, batch, manufacture date and expected
 * quantity, plus an actual quantity the user enters and confirms. Confirm sets IsCheck and moves
 * focus on, while Again clears it and returns focus to the quantity box for re-entry. Typed
 * characters for the quantity are filtered before they reach the box.
 */
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// SortDifferenceContentTabItem.xaml 的交互逻辑
    /// </summary>
    public partial class SortDifferenceContentTabItem : UserControl
    {
        /// <summary>
        /// String properties default to their own names, which show until a caller sets real
        /// values.
        /// </summary>
        public static DependencyProperty GoodCodeProperty = DependencyProperty.Register("GoodCode", typeof(string), typeof(SortDifferenceContentTabItem), new PropertyMetadata("GoodCode"));
        public static DependencyProperty GoodNameProperty = DependencyProperty.Register("GoodName", typeof(string), typeof(SortDifferenceContentTabItem), new PropertyMetadata("GoodName"));
        public static DependencyProperty UnitProperty = DependencyProperty.Register("Unit", typeof(string), typeof(SortDifferenceContentTabItem), new PropertyMetadata("Unit"));
        public static DependencyProperty BatchProperty = DependencyProperty.Register("Batch", typeof(string), typeof(SortDifferenceContentTabItem), new PropertyMetadata("Batch"));
        public static DependencyProperty ManuDateProperty = DependencyProperty.Register("ManuDate", typeof(string), typeof(SortDifferenceContentTabItem), new PropertyMetadata("ManuDate"));
        public static DependencyProperty QtyProperty = DependencyProperty.Register("Qty", typeof(string), typeof(SortDifferenceContentTabItem), new PropertyMetadata("Qty"));
        public static DependencyProperty ActQtyProperty = DependencyProperty.Register("ActQty", typeof(string), typeof(SortDifferenceContentTabItem), new PropertyMetadata("ActQty"));
        /// <summary>
        /// Starts false; within this class only Comform_Click and Again_Click change it.
        /// </summary>
        public static DependencyProperty IsCheckProperty = DependencyProperty.Register("IsCheck", typeof(bool), typeof(SortDifferenceContentTabItem), new PropertyMetadata(false));

        public string GoodCode
        {
            get { return (string)GetValue(GoodCodeProperty); }
            set { SetValue(GoodCodeProperty, value); }
        }

        public string GoodName
        {
            get { return (string)GetValue(GoodNameProperty); }
            set { SetValue(GoodNameProperty, value); }
        }

        public string Unit
        {
            get { return (string)GetValue(UnitProperty); }
            set { SetValue(UnitProperty, value); }
        }

        public string Batch
        {
            get { return (string)GetValue(BatchProperty); }
            set { SetValue(BatchProperty, value); }
        }

        public string ManuDate
        {
            get { return (string)GetValue(ManuDateProperty); }
            set { SetValue(ManuDateProperty, value); }
        }

        public string Qty
        {
            get { return (string)GetValue(QtyProperty); }
            set { SetValue(QtyProperty, value); }
        }

        public string ActQty
        {
            get { return (string)GetValue(ActQtyProperty); }
            set { SetValue(ActQtyProperty, value); }
        }

        /// <summary>
        /// A plain CLR property, not a dependency property, so it cannot be a binding target and
        /// raises no change notice.
        /// </summary>
        public string Id {get;set;}

        public bool IsCheck
        {
            get { return (bool)GetValue(IsCheckProperty); }
            set { SetValue(IsCheckProperty, value);}
        }

        public SortDifferenceContentTabItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Edit and Delete open fixed pages and pass no data from this row, such as Id.
        /// </summary>
        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<SeatEditView>(true);
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<SeatDeleteView>(true);
        }

        private void Comform_Click(object sender, RoutedEventArgs e)
        {
            this.IsCheck = true;
            // Moving focus to BtnExtra takes it out of TbActQty after confirming.
            this.BtnExtra.Focus();
        }
        private void Again_Click(object sender, RoutedEventArgs e)
        {
            this.IsCheck = false;
            // Focus followed by SelectAll lets the next keystroke replace the whole quantity
            // rather than append to it.
            this.TbActQty.Focus();
            this.TbActQty.SelectAll();
        }

        private void TbActQty_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // A minus sign is rejected unless the caret is at position 0; for example, with "12"
            // in the box and the caret after "1", SelectionStart is 1, so "-" is blocked.
            if (e.Text == "-")
            {
                if (TbActQty.SelectionStart > 0)
                {
                    e.Handled = true;
                    return;
                }
            }
            // Setting Handled to true discards the character, so any input for which the helper
            // returns true, given the typed text and the current box text, never reaches TbActQty.
            e.Handled = RegexHelper.IsMatchMinusDecimal(e.Text, TbActQty.Text);
        }
    }
}
