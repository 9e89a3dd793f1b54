/*
 * Code-behind for one row of a stocktaking profit and loss list, holding identifiers, product
 * details and stock figures as dependency properties for XAML binding. Every property is a string
 * wrapper over GetValue and SetValue whose default is its own name as text, so an unset field
 * shows that name. The only behaviour is the confirm button, which navigates to the seat edit
 * page.
 */
using System.Windows;
using System.Windows.Controls;
using static Raldalin.RetailPos.Interface.Api;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// SortProfitTabItem.xaml 的交互逻辑
    /// </summary>
    public partial class SortProfitTabItem : UserControl
    {
        /// <summary>
        /// Only loads the XAML; the row is filled through setters or bindings afterwards.
        /// </summary>
        public SortProfitTabItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// SortId and SortTime are free text; no format or ordering is enforced on them here.
        /// </summary>
        public static DependencyProperty SortIdProperty = DependencyProperty.Register("SortId", typeof(string), typeof(SortProfitTabItem), new PropertyMetadata("SortId"));
        public string SortId
        {
            get { return (string) GetValue(SortIdProperty); }
            set
            {
                SetValue(SortIdProperty,value);
            }
        }

        public static DependencyProperty SortTimeProperty = DependencyProperty.Register("SortTime", typeof(string), typeof(SortProfitTabItem), new PropertyMetadata("SortTime"));
        public string SortTime
        {
            get { return (string)GetValue(SortTimeProperty); }
            set
            {
                SetValue(SortTimeProperty, value);
            }
        }
         /// <summary>
         /// GoodCode and GoodName are separate strings; nothing ties the name to the code.
         /// </summary>
         public static DependencyProperty GoodCodeProperty = DependencyProperty.Register("GoodCode", typeof(string), typeof(SortProfitTabItem), new PropertyMetadata("GoodCode"));
        public string GoodCode
        {
            get { return (string)GetValue(GoodCodeProperty); }
            set
            {
                SetValue(GoodCodeProperty, value);
            }
        }

        public static DependencyProperty GoodNameProperty = DependencyProperty.Register("GoodName", typeof(string), typeof(SortProfitTabItem), new PropertyMetadata("GoodName"));
        public string GoodName
        {
            get { return (string)GetValue(GoodNameProperty); }
            set
            {
                SetValue(GoodNameProperty, value);
            }
        }
        
        /// <summary>
        /// Batch accepts any string, including empty text.
        /// </summary>
        public static DependencyProperty BatchProperty = DependencyProperty.Register("Batch", typeof(string), typeof(SortProfitTabItem), new PropertyMetadata("Batch"));
        public string Batch
        {
            get { return (string)GetValue(BatchProperty); }
            set
            {
                SetValue(BatchProperty, value);
            }
        }
        /// <summary>
        /// Spec and Unit are display strings only; no unit conversion is applied to the quantities
        /// below.
        /// </summary>
        public static DependencyProperty SpecProperty = DependencyProperty.Register("Spec", typeof(string), typeof(SortProfitTabItem), new PropertyMetadata("Spec"));
        public string Spec
        {
            get { return (string)GetValue(SpecProperty); }
            set
            {
                SetValue(SpecProperty, value);
            }
        }
         public static DependencyProperty UnitProperty = DependencyProperty.Register("Unit", typeof(string), typeof(SortProfitTabItem), new PropertyMetadata("Unit"));
        public string Unit
        {
            get { return (string)GetValue(UnitProperty); }
            set
            {
                SetValue(UnitProperty, value);
            }
        }
        /// <summary>
        /// ManuDate stays a string, so this class does no date parsing.
        /// </summary>
        public static DependencyProperty ManuDateProperty = DependencyProperty.Register("ManuDate", typeof(string), typeof(SortProfitTabItem), new PropertyMetadata("ManuDate"));
        public string ManuDate
        {
            get { return (string)GetValue(ManuDateProperty); }
            set
            {
                SetValue(ManuDateProperty, value);
            }
        }
         /// <summary>
         /// StoreQty and RealQty are independent strings; this class never subtracts one from the
         /// other.
         /// </summary>
         public static DependencyProperty StoreQtyProperty = DependencyProperty.Register("StoreQty", typeof(string), typeof(SortProfitTabItem), new PropertyMetadata("StoreQty"));
        public string StoreQty
        {
            get { return (string)GetValue(StoreQtyProperty); }
            set
            {
                SetValue(StoreQtyProperty, value);
            }
        }
        public static DependencyProperty RealQtyProperty = DependencyProperty.Register("RealQty", typeof(string), typeof(SortProfitTabItem), new PropertyMetadata("RealQty"));
        public string RealQty
        {
            get { return (string)GetValue(RealQtyProperty); }
            set
            {
                SetValue(RealQtyProperty, value);
            }
        }
        /// <summary>
        /// ProfitQty is not derived from StoreQty and RealQty here. Whatever text is set is shown
        /// as given, and it can disagree with them.
        /// </summary>
        public static DependencyProperty ProfitQtyProperty = DependencyProperty.Register("ProfitQty", typeof(string), typeof(SortProfitTabItem), new PropertyMetadata("ProfitQty"));
        public string ProfitQty
        {
            get { return (string)GetValue(ProfitQtyProperty); }
            set
            {
                SetValue(ProfitQtyProperty, value);
            }
        }
        /// <summary>
        /// ProfitAmount likewise is stored as set, with no link to ProfitQty or to any price.
        /// </summary>
        public static DependencyProperty ProfitAmountProperty = DependencyProperty.Register("ProfitAmount", typeof(string), typeof(SortProfitTabItem), new PropertyMetadata("ProfitAmount"));
        public string ProfitAmount
        {
            get { return (string)GetValue(ProfitAmountProperty); }
            set
            {
                SetValue(ProfitAmountProperty, value);
            }
        }
        /// <summary>
        /// Held as text, like every other field; nothing in this class reads it.
        /// </summary>
        public static DependencyProperty VerifyOpProperty = DependencyProperty.Register("VerifyOp", typeof(string), typeof(SortProfitTabItem), new PropertyMetadata("VerifyOp"));
        public string VerifyOp
        {
            get { return (string)GetValue(VerifyOpProperty); }
            set
            {
                SetValue(VerifyOpProperty, value);
            }
        }

        /// <summary>
        /// Unlike the audit list row, this handler publishes no state to Api.SortService before
        /// navigating. It only opens SeatEditView, and the sender and event arguments are not read.
        /// </summary>
        private void Conform_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<SeatEditView>();
        }
    }
}
