/*
 * Holds a bill's original, final and discount prices and a quantity as dependency properties. The
 * XAML layout can bind to them, and the host page can set them from code or through bindings.
 */
using System.Windows;
using System.Windows.Controls;
namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// BillModuleSecond.xaml 的交互逻辑
    /// </summary>
    public partial class BillModuleSecond : UserControl
    {
        public BillModuleSecond()
        {
            InitializeComponent();
        }
        #region 依赖属性

        /// <summary>
        /// The price properties are registered as decimal with a default of 0M. The literal must be
        /// a decimal: a default of another type, such as an int 0, fails the registration's type
        /// check.
        /// </summary>
        public static DependencyProperty OriginalPriceProperty = DependencyProperty.Register("OriginalPrice", typeof(decimal), typeof(BillModuleSecond), new PropertyMetadata(0M));

        public decimal OriginalPrice
        {
            get { return (decimal)GetValue(OriginalPriceProperty); }
            set { SetValue(OriginalPriceProperty, value); }
        }

        public static DependencyProperty FinalPriceProperty = DependencyProperty.Register("FinalPrice", typeof(decimal), typeof(BillModuleSecond), new PropertyMetadata(0M));

        public decimal FinalPrice
        {
            get { return (decimal)GetValue(FinalPriceProperty); }
            set { SetValue(FinalPriceProperty, value); }
        }

        public static DependencyProperty DiscountPriceProperty = DependencyProperty.Register("DiscountPrice", typeof(decimal), typeof(BillModuleSecond), new PropertyMetadata(0M));

        public decimal DiscountPrice
        {
            get { return (decimal)GetValue(DiscountPriceProperty); }
            set { SetValue(DiscountPriceProperty, value); }
        }

        #endregion

        /// <summary>
        /// Qty is a string, not a number, so its default is the text "0" and any quantity must be
        /// converted to text before it is set.
        /// </summary>
        public static DependencyProperty QtyProperty = DependencyProperty.Register("Qty", typeof(string), typeof(BillModuleSecond), new PropertyMetadata("0"));

        public string Qty
        {
            get { return (string)GetValue(QtyProperty); }
            set { SetValue(QtyProperty, value); }
        }
    }
}
