/*
 * Holds one product line of the new side of an order change as bindable values: an image plus six
 * text fields. The class computes nothing, and its constructor only loads the XAML. The owner
 * creates the control and then assigns each property. Every value except the image is typed as
 * string, so the owner must format prices and quantities itself.
 */
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Interface;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderChangeNewInfoTabItem.xaml 的交互逻辑
    /// </summary>
    public partial class OrderChangeNewInfoTabItem : UserControl
    {
        /// <summary>
        /// The default comes from ImageHelper.DefaultProductImage and is evaluated once, when this
        /// static field is initialised. Every instance shares that same image object until
        /// GoodImage is set.
        /// </summary>
        public static DependencyProperty GoodImageProperty =
            DependencyProperty.Register("GoodImage", typeof(System.Windows.Media.ImageSource),
                typeof(OrderChangeNewInfoTabItem), new PropertyMetadata(ImageHelper.DefaultProductImage));

        /// <summary>
        /// Each string property below defaults to its own name. A field the owner never assigns
        /// therefore shows that literal name wherever it is bound, not an empty value.
        /// </summary>
        public static DependencyProperty UnitPriceProperty =
            DependencyProperty.Register("UnitPrice", typeof(string),
                typeof(OrderChangeNewInfoTabItem), new PropertyMetadata("UnitPrice"));

        public static DependencyProperty GoodCodeProperty =
            DependencyProperty.Register("GoodCode", typeof(string),
                typeof(OrderChangeNewInfoTabItem), new PropertyMetadata("GoodCode"));

        public static DependencyProperty GoodNameProperty =
            DependencyProperty.Register("GoodName", typeof(string),
                typeof(OrderChangeNewInfoTabItem), new PropertyMetadata("GoodName"));

        public static DependencyProperty GoodMemoProperty =
            DependencyProperty.Register("GoodMemo", typeof(string),
                typeof(OrderChangeNewInfoTabItem), new PropertyMetadata("GoodMemo"));

        /// <summary>
        /// NewQty is text, not a number. Nothing here checks that it parses or that it agrees with
        /// UnitPrice and TotalAmount.
        /// </summary>
        public static DependencyProperty NewQtyProperty =
            DependencyProperty.Register("NewQty", typeof(string),
                typeof(OrderChangeNewInfoTabItem), new PropertyMetadata("NewQty"));

        public static DependencyProperty TotalAmountProperty =
            DependencyProperty.Register("TotalAmount", typeof(string),
                typeof(OrderChangeNewInfoTabItem), new PropertyMetadata("TotalAmount"));

        /// <summary>
        /// Leaves every property at its registered default. Unlike OrderChangeNewEditInfoTabItem,
        /// there is no overload that takes a model.
        /// </summary>
        public OrderChangeNewInfoTabItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These CLR wrappers only call GetValue and SetValue. Bindings and styles go to the
        /// dependency property directly and skip the wrappers, so any logic added here would not
        /// run for them.
        /// </summary>
        public System.Windows.Media.ImageSource GoodImage
        {
            get { return (System.Windows.Media.ImageSource) GetValue(GoodImageProperty); }
            set { SetValue(GoodImageProperty, value); }
        }

        public string UnitPrice
        {
            get { return (string) GetValue(UnitPriceProperty); }
            set { SetValue(UnitPriceProperty, value); }
        }

        public string GoodCode
        {
            get { return (string) GetValue(GoodCodeProperty); }
            set { SetValue(GoodCodeProperty, value); }
        }

        public string GoodName
        {
            get { return (string) GetValue(GoodNameProperty); }
            set { SetValue(GoodNameProperty, value); }
        }

        public string GoodMemo
        {
            get { return (string) GetValue(GoodMemoProperty); }
            set { SetValue(GoodMemoProperty, value); }
        }

        public string NewQty
        {
            get { return (string) GetValue(NewQtyProperty); }
            set { SetValue(NewQtyProperty, value); }
        }

        public string TotalAmount
        {
            get { return (string) GetValue(TotalAmountProperty); }
            set { SetValue(TotalAmountProperty, value); }
        }
    }
}
