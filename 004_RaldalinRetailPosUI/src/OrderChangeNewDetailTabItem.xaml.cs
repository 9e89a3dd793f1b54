/*
 * Holds the display values for one goods entry in a WPF user control as dependency properties, so
 * markup can set or bind them and be notified when they change. These include an image, unit
 * price, code, name, memo, new quantity, actual amount, reason and a second memo. Every string
 * property defaults to the text of its own registered name, so an instance with nothing assigned
 * shows those names as placeholder text. A boolean IsCheck flag starts false, is set by Edit_Click
 * and cleared by Save_Click.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Raldalin.RetailPos.Interface;
namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderChangeNewDetailTabItem.xaml 的交互逻辑
    /// </summary>
    public partial class OrderChangeNewDetailTabItem : UserControl
    {
        public OrderChangeNewDetailTabItem()
        {
            // Builds the element tree declared in the paired XAML file.
            InitializeComponent();
        }
        /// <summary>
        /// The default image is read from ImageHelper.DefaultProductImage once, when this static
        /// field is initialised, so every instance without its own image shares that one default
        /// object.
        /// </summary>
        public static DependencyProperty GoodImageProperty = DependencyProperty.Register("GoodImage", typeof(ImageSource), typeof(OrderChangeNewDetailTabItem), new PropertyMetadata(ImageHelper.DefaultProductImage));
        public ImageSource GoodImage
        {
            get { return (ImageSource)GetValue(GoodImageProperty); }
            set { SetValue(GoodImageProperty, value); }
        }
        /// <summary>
        /// Prices are held as strings, not numbers, so the caller does all formatting; unset, this
        /// shows the text "UnitPrice".
        /// </summary>
        public static DependencyProperty UnitPriceProperty = DependencyProperty.Register("UnitPrice", typeof(string), typeof(OrderChangeNewDetailTabItem), new PropertyMetadata("UnitPrice"));

        public string UnitPrice
        {
            get { return (string)GetValue(UnitPriceProperty); }
            set { SetValue(UnitPriceProperty, value); }
        }

        public static DependencyProperty GoodCodeProperty = DependencyProperty.Register("GoodCode", typeof(string), typeof(OrderChangeNewDetailTabItem), new PropertyMetadata("GoodCode"));

        public string GoodCode
        {
            get { return (string)GetValue(GoodCodeProperty); }
            set { SetValue(GoodCodeProperty, value); }
        }

        public static DependencyProperty GoodNameProperty = DependencyProperty.Register("GoodName", typeof(string), typeof(OrderChangeNewDetailTabItem), new PropertyMetadata("GoodName"));

        public string GoodName
        {
            get { return (string)GetValue(GoodNameProperty); }
            set { SetValue(GoodNameProperty, value); }
        }

        /// <summary>
        /// GoodMemo is separate from Memo further down, and each has its own placeholder default.
        /// </summary>
        public static DependencyProperty GoodMemoProperty = DependencyProperty.Register("GoodMemo", typeof(string), typeof(OrderChangeNewDetailTabItem), new PropertyMetadata("GoodMemo"));

        public string GoodMemo
        {
            get { return (string)GetValue(GoodMemoProperty); }
            set { SetValue(GoodMemoProperty, value); }
        }

        /// <summary>
        /// Registered under its wrapper's name, NewQty; unset it reads "NewQty".
        /// </summary>
        public static DependencyProperty NewQtyProperty = DependencyProperty.Register("NewQty", typeof(string), typeof(OrderChangeNewDetailTabItem), new PropertyMetadata("NewQty"));

        public string NewQty
        {
            get { return (string)GetValue(NewQtyProperty); }
            set { SetValue(NewQtyProperty, value); }
        }

        /// <summary>
        /// Like UnitPrice, ActAmount is a string, so this control does no arithmetic or validation
        /// on it.
        /// </summary>
        public static DependencyProperty ActAmountProperty = DependencyProperty.Register("ActAmount", typeof(string), typeof(OrderChangeNewDetailTabItem), new PropertyMetadata("ActAmount"));

        public string ActAmount
        {
            get { return (string)GetValue(ActAmountProperty); }
            set { SetValue(ActAmountProperty, value); }
        }

        public static DependencyProperty ReasonProperty = DependencyProperty.Register("Reason", typeof(string), typeof(OrderChangeNewDetailTabItem), new PropertyMetadata("Reason"));

        public string Reason
        {
            get { return (string)GetValue(ReasonProperty); }
            set { SetValue(ReasonProperty, value); }
        }

        public static DependencyProperty MemoProperty = DependencyProperty.Register("Memo", typeof(string), typeof(OrderChangeNewDetailTabItem), new PropertyMetadata("Memo"));

        public string Memo
        {
            get { return (string)GetValue(MemoProperty); }
            set { SetValue(MemoProperty, value); }
        }

        /// <summary>
        /// IsCheck is the only property that is not a string; it defaults to false and is changed
        /// here only by the two click handlers below.
        /// </summary>
        public static DependencyProperty IsCheckProperty = DependencyProperty.Register("IsCheck", typeof(bool), typeof(OrderChangeNewDetailTabItem), new PropertyMetadata(false));

        public bool IsCheck
        {
            get { return (bool)GetValue(IsCheckProperty); }
            set { SetValue(IsCheckProperty, value); }
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
        }

        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            // Setting IsCheck raises the dependency property change notification, so anything
            // bound to it updates; clicking again just reassigns true.
            IsCheck = true;
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // Returns IsCheck to false, the value a new instance starts with.
            IsCheck = false;
        }
    }
}
