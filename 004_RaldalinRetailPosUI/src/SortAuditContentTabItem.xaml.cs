/*
 * Code-behind for one line of a stocktaking audit's contents, exposing text fields for XAML
 * binding through dependency properties. Each property is a plain wrapper over GetValue and
 * SetValue whose default is its own name as text, so an unset field shows that name. Nothing here
 * computes or validates a value.
 */
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// SortAuditContentTabItem.xaml 的交互逻辑
    /// </summary>
    public partial class SortAuditContentTabItem : UserControl
    {
        /// <summary>
        /// Only loads the XAML; all field values come from setters or bindings afterwards.
        /// </summary>
        public SortAuditContentTabItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registered on this class alone, so it does not share metadata with the same-named
        /// property on other row controls.
        /// </summary>
        public static DependencyProperty GoodCodeProperty = DependencyProperty.Register("GoodCode", typeof(string), typeof(SortAuditContentTabItem), new PropertyMetadata("GoodCode"));
        public string GoodCode
        {
            get { return (string)GetValue(GoodCodeProperty); }
            set
            {
                SetValue(GoodCodeProperty, value);
            }
        }

        public static DependencyProperty GoodNameProperty = DependencyProperty.Register("GoodName", typeof(string), typeof(SortAuditContentTabItem), new PropertyMetadata("GoodName"));
        public string GoodName
        {
            get { return (string)GetValue(GoodNameProperty); }
            set
            {
                SetValue(GoodNameProperty, value);
            }
        }
        public static DependencyProperty UnitProperty = DependencyProperty.Register("Unit", typeof(string), typeof(SortAuditContentTabItem), new PropertyMetadata("Unit"));
        public string Unit
        {
            get { return (string)GetValue(UnitProperty); }
            set
            {
                SetValue(UnitProperty, value);
            }
        }
        /// <summary>
        /// Batch, like the other fields, accepts any string, including empty or null.
        /// </summary>
        public static DependencyProperty BatchProperty = DependencyProperty.Register("Batch", typeof(string), typeof(SortAuditContentTabItem), new PropertyMetadata("Batch"));
        public string Batch
        {
            get { return (string)GetValue(BatchProperty); }
            set
            {
                SetValue(BatchProperty, value);
            }
        }
        /// <summary>
        /// ManuDate is held as a string, so no date parsing or formatting happens in this class.
        /// </summary>
        public static DependencyProperty ManuDateProperty = DependencyProperty.Register("ManuDate", typeof(string), typeof(SortAuditContentTabItem), new PropertyMetadata("ManuDate"));
        public string ManuDate
        {
            get { return (string)GetValue(ManuDateProperty); }
            set
            {
                SetValue(ManuDateProperty, value);
            }
        }
        /// <summary>
        /// Qty and ActQty are both plain strings; this control neither compares them nor checks
        /// that they are numbers.
        /// </summary>
        public static DependencyProperty QtyProperty = DependencyProperty.Register("Qty", typeof(string), typeof(SortAuditContentTabItem), new PropertyMetadata("Qty"));
        public string Qty
        {
            get { return (string)GetValue(QtyProperty); }
            set
            {
                SetValue(QtyProperty, value);
            }
        }
        public static DependencyProperty ActQtyProperty = DependencyProperty.Register("ActQty", typeof(string), typeof(SortAuditContentTabItem), new PropertyMetadata("ActQty"));
        public string ActQty
        {
            get { return (string)GetValue(ActQtyProperty); }
            set
            {
                SetValue(ActQtyProperty, value);
            }
        }
    }
}
