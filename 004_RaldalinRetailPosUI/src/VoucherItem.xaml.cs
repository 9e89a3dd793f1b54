/*
 * Displays one voucher as a bindable card: each field is a dependency property, so the XAML
 * template and data bindings update when a value changes. All text fields, including the two
 * dates, are plain strings, so no formatting or parsing happens here. Their defaults are Chinese
 * placeholder labels shown until a caller sets real values.
 */
using Raldalin.RetailPos.Common;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// VoucherItem.xaml 的交互逻辑
    /// </summary>
    public partial class VoucherItem : UserControl, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Each registration name matches its CLR wrapper below; WPF resolves bindings by that
        /// name, and the wrappers only forward to GetValue and SetValue.
        /// </summary>
        public static DependencyProperty VoucherValueProperty = DependencyProperty.Register("VoucherValue", typeof(string), typeof(VoucherItem), new PropertyMetadata("优惠金额"));

        /// <summary>
        /// Starts unchecked; nothing in this class toggles it, so selection is set from outside.
        /// </summary>
        public static DependencyProperty IsCheckProperty = DependencyProperty.Register("IsCheck", typeof(bool), typeof(VoucherItem), new PropertyMetadata(false));

        /// <summary>
        /// Starts true, so a voucher counts as valid until a caller sets it false.
        /// </summary>
        public static DependencyProperty IsValidProperty = DependencyProperty.Register("IsValid", typeof(bool), typeof(VoucherItem), new PropertyMetadata(true));

        public static DependencyProperty VoucherCaseProperty = DependencyProperty.Register("VoucherCase", typeof(string), typeof(VoucherItem), new PropertyMetadata("优惠条件"));

        public static DependencyProperty VoucherTypeProperty = DependencyProperty.Register("VoucherType", typeof(string), typeof(VoucherItem), new PropertyMetadata("优惠类型"));

        /// <summary>
        /// Dates are strings rather than DateTime, so a begin date later than the end date is not
        /// detected here.
        /// </summary>
        public static DependencyProperty DateBeginProperty = DependencyProperty.Register("DateBegin", typeof(string), typeof(VoucherItem), new PropertyMetadata("优惠开始"));

        public static DependencyProperty DateEndProperty = DependencyProperty.Register("DateEnd", typeof(string), typeof(VoucherItem), new PropertyMetadata("优惠结束"));

        public VoucherItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 代金券金额
        /// </summary>
        public string VoucherValue
        {
            // Wrappers should stay pure forwards: XAML and bindings call SetValue directly and
            // skip any extra logic put here.
            get { return (string)GetValue(VoucherValueProperty); }
            set { SetValue(VoucherValueProperty, value); }
        }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsCheck
        {
            get { return (bool)GetValue(IsCheckProperty); }
            set { SetValue(IsCheckProperty, value); }
        }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsValid
        {
            get { return (bool)GetValue(IsValidProperty); }
            set { SetValue(IsValidProperty, value); }
        }

        /// <summary>
        /// 券条件
        /// </summary>
        public string VoucherCase
        {
            get { return (string)GetValue(VoucherCaseProperty); }
            set { SetValue(VoucherCaseProperty, value); }
        }

        /// <summary>
        /// 券类型
        /// </summary>
        public string VoucherType
        {
            get { return (string)GetValue(VoucherTypeProperty); }
            set { SetValue(VoucherTypeProperty, value); }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public string DateBegin
        {
            get { return (string)GetValue(DateBeginProperty); }
            set { SetValue(DateBeginProperty, value); }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string DateEnd
        {
            get { return (string)GetValue(DateEndProperty); }
            set { SetValue(DateEndProperty, value); }
        }
    }
}
