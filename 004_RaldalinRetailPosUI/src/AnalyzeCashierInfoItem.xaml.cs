/*
 * Gives a user control four dependency properties: a title, a decimal money value, a quantity held
 * as text, and a visibility for the money part. Each CLR property only forwards to GetValue or
 * SetValue on its registered field. Values assigned from code, bindings or styles therefore all
 * pass through the WPF property system.
 */
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// AnalyzeCashierInfoItem.xaml 的交互逻辑
    /// </summary>
    public partial class AnalyzeCashierInfoItem : UserControl
    {
        #region DependencyProperty

        /// <summary>
        /// Each registration's metadata supplies the value read back while nothing has set the
        /// property. For example, Money reads 0.00 and Title reads its placeholder text until they
        /// are assigned.
        /// </summary>
        public static DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(AnalyzeCashierInfoItem), new PropertyMetadata("类名"));
        public static DependencyProperty MoneyProperty = DependencyProperty.Register("Money", typeof(decimal), typeof(AnalyzeCashierInfoItem), new PropertyMetadata(0.00M));
        /// <summary>
        /// Qty is registered as a string rather than a number, so it shows whatever preformatted
        /// text it is given; its default is the literal text "Qty".
        /// </summary>
        public static DependencyProperty QtyProperty = DependencyProperty.Register("Qty", typeof(string), typeof(AnalyzeCashierInfoItem), new PropertyMetadata("Qty"));
        /// <summary>
        /// The registered name must stay spelled exactly like the wrapper property below, because
        /// XAML and bindings find the dependency property by that name.
        /// </summary>
        public static DependencyProperty MoneyVisibiltyProperty = DependencyProperty.Register("MoneyVisibilty", typeof(Visibility), typeof(AnalyzeCashierInfoItem), new PropertyMetadata(Visibility.Visible));

        #endregion

        /// <summary>
        /// 收银员姓名
        /// </summary>
        public string Title
        {
            set
            {
                this.SetValue(TitleProperty, value);
            }
            get
            {
                return (string)this.GetValue(TitleProperty);
            }
        }

        /// <summary>
        /// 收银员金额
        /// </summary>
        public decimal Money
        {
            set
            {
                this.SetValue(MoneyProperty, value);
            }
            get
            {
                // GetValue returns object, so the stored value is unboxed back to decimal; the
                // registration allows only decimal values, which keeps this cast valid.
                return (decimal)this.GetValue(MoneyProperty);
            }
        }

        /// <summary>
        /// 收银员销售数量
        /// </summary>
        public string Qty
        {
            set
            {
                this.SetValue(QtyProperty, value);
            }
            get
            {
                return (string)this.GetValue(QtyProperty);
            }
        }

        public Visibility MoneyVisibilty
        {
            set
            {
                this.SetValue(MoneyVisibiltyProperty, value);
            }
            get
            {
                return (Visibility)this.GetValue(MoneyVisibiltyProperty);
            }
        }

        public AnalyzeCashierInfoItem()
        {
           
            // Loads the control's markup; without this call the visual content and any named
            // elements are never created.
            InitializeComponent();
        }
    }
}
