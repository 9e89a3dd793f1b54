/*
 * Shows the amount of a completed payment in the pay region. Set stores the amount in the Amount
 * dependency property that the XAML binds. Close or Esc navigates to PayNullView.
 */
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 支付完成：the amount paid; closing it empties the pay region.
    /// </summary>
    public partial class PaySucceedView : UserControl
    {
        public static DependencyProperty AmountProperty = DependencyProperty.Register("Amount", typeof(decimal), typeof(PaySucceedView), new PropertyMetadata(0M));

        public PaySucceedView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                // Focusing the close button on load lets Enter close the pop-up at once; IsAlive
                // lets Esc do the same while the view is shown.
                BtnClose.Focus();
                IsAlive = true;
            };
            Unloaded += (s, e) => IsAlive = false;
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Close_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        public decimal Amount
        {
            get { return (decimal)GetValue(AmountProperty); }
            set { SetValue(AmountProperty, value); }
        }

        /// <summary>
        /// Set only updates Amount, and nothing resets it on unload, so a later showing keeps the
        /// old value until Set is called again.
        /// </summary>
        public void Set(decimal amount)
        {
            Amount = amount;
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<PayNullView>();
        }

        public static object[] GetViews()
        {
            return new object[] { new RegionView<PayLayout>("PayRegion", "PayLayout"), CurrentView() };
        }

        public static object CurrentView()
        {
            return new RegionView<PaySucceedView>("PayContent", "PaySucceedView");
        }
    }
}
