/*
 * Holds three text values for one payment-method line: its name, its total amount and its total
 * count. They are dependency properties, so they can be bound or styled. All three are strings, so
 * any formatting of amounts and counts must happen before they are assigned. Until a value is set,
 * each property reads its own name as placeholder text.
 */
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// PayWayReceiptItem.xaml 的交互逻辑
    /// </summary>
    public partial class PayWayReceiptItem : UserControl
    {
        public static DependencyProperty PayWayNameProperty = DependencyProperty.Register("PayWayName", typeof(string), typeof(PayWayReceiptItem), new PropertyMetadata("PayWayName"));
        /// <summary>
        /// TotalAmount is typed string, unlike Money on the cashier item, so this control applies
        /// no numeric formatting of its own.
        /// </summary>
        public static DependencyProperty TotalAmountProperty = DependencyProperty.Register("TotalAmount", typeof(string), typeof(PayWayReceiptItem), new PropertyMetadata("TotalAmount"));
        public static DependencyProperty TotalCountProperty = DependencyProperty.Register("TotalCount", typeof(string), typeof(PayWayReceiptItem), new PropertyMetadata("TotalCount"));

        public PayWayReceiptItem()
        {
            InitializeComponent();
        }

        public string PayWayName
        {
            set
            {
                this.SetValue(PayWayNameProperty, value);
            }
            get
            {
                return (string)this.GetValue(PayWayNameProperty);
            }
        }

        public string TotalAmount
        {
            set
            {
                this.SetValue(TotalAmountProperty, value);
            }
            get
            {
                return (string)this.GetValue(TotalAmountProperty);
            }
        }

        public string TotalCount
        {
            set
            {
                this.SetValue(TotalCountProperty, value);
            }
            get
            {
                return (string)this.GetValue(TotalCountProperty);
            }
        }
    }
}
