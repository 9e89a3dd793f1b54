/*
 * Code-behind for one editable goods line in a sort order. The line's code, name, unit, batch,
 * manufacture date and quantity are held in dependency properties for XAML binding, while the
 * backing StockTakingDetail object is a plain property set from code. Delete_Click removes the
 * line from its parent StackPanel. The quantity box's PreviewTextInput handler filters typed text
 * before it reaches the box.
 */
using Raldalin.RetailPos.Interface;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Raldalin.RetailPos.UI {
    /// <summary>
    /// SortingOrderTabItem.xaml 的交互逻辑
    /// </summary>
    public partial class SortingOrderTabItem : UserControl {

        public static DependencyProperty GoodCodeProperty = DependencyProperty.Register("GoodCode", typeof(string), typeof(SortingOrderTabItem), new PropertyMetadata("GoodCode"));
        public static DependencyProperty GoodNameProperty = DependencyProperty.Register("GoodName", typeof(string), typeof(SortingOrderTabItem), new PropertyMetadata("GoodName"));
        public static DependencyProperty UnitProperty = DependencyProperty.Register("Unit", typeof(string), typeof(SortingOrderTabItem), new PropertyMetadata("Unit"));
        public static DependencyProperty BatchProperty = DependencyProperty.Register("Batch", typeof(string), typeof(SortingOrderTabItem), new PropertyMetadata("Batch"));
        public static DependencyProperty ManuDateProperty = DependencyProperty.Register("ManuDate", typeof(string), typeof(SortingOrderTabItem), new PropertyMetadata("ManuDate"));
        /// <summary>
        /// Registered without PropertyMetadata, so Qty defaults to null rather than 0, unlike the
        /// string properties, which default to their own names.
        /// </summary>
        public static DependencyProperty QtyProperty = DependencyProperty.Register("Qty", typeof(int?), typeof(SortingOrderTabItem));

        public SortingOrderTabItem() {
            InitializeComponent();
        }

        public string GoodCode {
            get { return (string)GetValue(GoodCodeProperty); }
            set { SetValue(GoodCodeProperty, value); }
        }
        public string GoodName {
            get { return (string)GetValue(GoodNameProperty); }
            set { SetValue(GoodNameProperty, value); }
        }
        public string Unit {
            get { return (string)GetValue(UnitProperty); }
            set { SetValue(UnitProperty, value); }
        }
        public string Batch {
            get { return (string)GetValue(BatchProperty); }
            set { SetValue(BatchProperty, value); }
        }
        public string ManuDate {
            get { return (string)GetValue(ManuDateProperty); }
            set { SetValue(ManuDateProperty, value); }
        }
        public int? Qty {
            get { return (int?)GetValue(QtyProperty); }
            set { SetValue(QtyProperty, value); }
        }

        public Common.Response.StockTakingDetail StockTakingDetail {
            get;
            set;
        }


        /// <summary>
        /// Precondition: the control's direct parent must be a StackPanel, because the as cast
        /// yields null for any other parent.
        /// </summary>
        private void Delete_Click(object sender, RoutedEventArgs e) {
            StackPanel sp = Parent as StackPanel;
            sp.Children.Remove(this);
        }

        private void TbQty_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // A minus sign may only start the value. With the caret at 0 it falls through to the
            // regex check; at any later position it is blocked here.
            if (e.Text == "-")
            {
                if (TbQty.SelectionStart > 0)
                {
                    e.Handled = true;
                    return;
                }
            }
            // Setting Handled to true cancels the typed text. The helper's result, computed from
            // the new characters and the box's current text, is used directly as that flag.
            e.Handled = RegexHelper.IsMatchMinusDecimal(e.Text , TbQty.Text);
        }
    }
}
