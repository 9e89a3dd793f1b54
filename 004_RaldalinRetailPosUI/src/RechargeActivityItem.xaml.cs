using System;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 充值活动：one offer (recharge this much, get that much more); choosing it checks it (and unchecks the other
    /// offers) and raises SelectClick.
    /// </summary>
    public partial class RechargeActivityItem : UserControl
    {
        public static DependencyProperty IsCheckProperty = DependencyProperty.Register("IsCheck", typeof(bool), typeof(RechargeActivityItem), new PropertyMetadata(false));

        public RechargeActivityItem()
        {
            InitializeComponent();
        }

        public string ActivityNo { get; set; }
        public string ActivityName { get; set; }
        public decimal RechargeMoney { get; set; }
        public decimal DiscountMoney { get; set; }

        public bool IsCheck
        {
            get { return (bool)GetValue(IsCheckProperty); }
            set { SetValue(IsCheckProperty, value); }
        }

        public event EventHandler SelectClick;

        private void Select_Click(object sender, RoutedEventArgs e)
        {
            SelectClick?.Invoke(this, EventArgs.Empty);
        }
    }
}
