/*
 * Holds one product line of the original side of an order change. It carries an image; the
 * product's code, name and memo; the unit price, old quantity and total; and a reason and memo for
 * the line. All values arrive through dependency properties that the owner sets after
 * construction. The class computes nothing, and quantities and amounts are held as preformatted
 * strings rather than numbers.
 */
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Interface;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderChangeOldInfoTabItem.xaml 的交互逻辑
    /// </summary>
    public partial class OrderChangeOldInfoTabItem : UserControl
    {
        /// <summary>
        /// The default is ImageHelper.DefaultProductImage, taken once when this static field is
        /// initialised and shared by every instance until GoodImage is assigned.
        /// </summary>
        public static DependencyProperty GoodImageProperty =
            DependencyProperty.Register("GoodImage", typeof(System.Windows.Media.ImageSource),
                typeof(OrderChangeOldInfoTabItem), new PropertyMetadata(ImageHelper.DefaultProductImage));

        /// <summary>
        /// Like every string property here, UnitPrice defaults to its own name. An unassigned field
        /// therefore shows that literal text wherever it is bound, not a blank.
        /// </summary>
        public static DependencyProperty UnitPriceProperty =
            DependencyProperty.Register("UnitPrice", typeof(string),
                typeof(OrderChangeOldInfoTabItem), new PropertyMetadata("UnitPrice"));

        public static DependencyProperty GoodCodeProperty =
            DependencyProperty.Register("GoodCode", typeof(string),
                typeof(OrderChangeOldInfoTabItem), new PropertyMetadata("GoodCode"));

        public static DependencyProperty GoodNameProperty =
            DependencyProperty.Register("GoodName", typeof(string),
                typeof(OrderChangeOldInfoTabItem), new PropertyMetadata("GoodName"));

        public static DependencyProperty GoodMemoProperty =
            DependencyProperty.Register("GoodMemo", typeof(string),
                typeof(OrderChangeOldInfoTabItem), new PropertyMetadata("GoodMemo"));

        /// <summary>
        /// OldQty holds the quantity as text. No check ties it to UnitPrice or TotalAmount, so the
        /// owner must keep the three consistent.
        /// </summary>
        public static DependencyProperty OldQtyProperty =
            DependencyProperty.Register("OldQty", typeof(string),
                typeof(OrderChangeOldInfoTabItem), new PropertyMetadata("OldQty"));

        public static DependencyProperty TotalAmountProperty =
            DependencyProperty.Register("TotalAmount", typeof(string),
                typeof(OrderChangeOldInfoTabItem), new PropertyMetadata("TotalAmount"));

        /// <summary>
        /// Reason and Memo are separate from GoodMemo, so the product memo and this line's memo can
        /// differ. Both default to their property names.
        /// </summary>
        public static DependencyProperty ReasonProperty =
            DependencyProperty.Register("Reason", typeof(string),
                typeof(OrderChangeOldInfoTabItem), new PropertyMetadata("Reason"));

        public static DependencyProperty MemoProperty =
            DependencyProperty.Register("Memo", typeof(string),
                typeof(OrderChangeOldInfoTabItem), new PropertyMetadata("Memo"));

        /// <summary>
        /// Nothing is set here. Every property keeps its registered default until the owner assigns
        /// it after construction.
        /// </summary>
        public OrderChangeOldInfoTabItem()
        {
            InitializeComponent();
        }


        /// <summary>
        /// These wrappers only forward to GetValue and SetValue. Bindings and styles access the
        /// dependency property directly, so extra logic placed in a wrapper would be skipped for
        /// them.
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

        public string OldQty
        {
            get { return (string) GetValue(OldQtyProperty); }
            set { SetValue(OldQtyProperty, value); }
        }

        public string TotalAmount
        {
            get { return (string) GetValue(TotalAmountProperty); }
            set { SetValue(TotalAmountProperty, value); }
        }

        public string Reason
        {
            get { return (string) GetValue(ReasonProperty); }
            set { SetValue(ReasonProperty, value); }
        }

        public string Memo
        {
            get { return (string) GetValue(MemoProperty); }
            set { SetValue(MemoProperty, value); }
        }
    }
}
