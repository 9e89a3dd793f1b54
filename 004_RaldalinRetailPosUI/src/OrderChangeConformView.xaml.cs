/*
 * Confirmation step shown in the pay area before an order exchange. Enter moves on to the
 * exchange-method page, while Cancel, Close and the global Esc key all go back to the empty pay
 * page. GetViews pairs the shared PayLayout region with this control's own region entry. The
 * GoodName, Qty, Memo and IsCheck dependency properties hold what the view shows, and the Yes and
 * No buttons set IsCheck. IsAlive follows Loaded and Unloaded, so Esc only acts while the control
 * is on screen.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderChangeConformView.xaml 的交互逻辑
    /// </summary>
    public partial class OrderChangeConformView : UserControl
    {
        /// <summary>
        /// With no binding or value set, each of these text properties shows its own property name,
        /// such as "GoodName".
        /// </summary>
        public static DependencyProperty GoodNameProperty = DependencyProperty.Register("GoodName", typeof(string), typeof(OrderChangeConformView), new PropertyMetadata("GoodName"));
        public static DependencyProperty QtyProperty = DependencyProperty.Register("Qty", typeof(string), typeof(OrderChangeConformView), new PropertyMetadata("Qty"));
        public static DependencyProperty MemoProperty = DependencyProperty.Register("Memo", typeof(string), typeof(OrderChangeConformView), new PropertyMetadata("Memo"));

        /// <summary>
        /// IsCheck stays true until No is clicked.
        /// </summary>
        public static DependencyProperty IsCheckProperty = DependencyProperty.Register("IsCheck", typeof(bool), typeof(OrderChangeConformView), new PropertyMetadata(true));

        public OrderChangeConformView()
        {
            InitializeComponent();

            //KeyBoard 处理(通过逻辑树找不到root)
            Loaded += (s, e) =>
            {
                IsAlive = true;
            };
            Unloaded += (s, e) =>
            {
                IsAlive = false;
            };
            // This is a static event, so it reaches every instance ever built; the IsAlive check
            // keeps unloaded instances from navigating.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                // Cancel_Click does not read its arguments, so passing nulls is enough.
                Cancel_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        public static object[] GetViews()
        {
            return new object[] {
                new RegionView<PayLayout>("PayRegion", "PayLayout"),
                CurrentView()};
        }

        public static object CurrentView()
        {
            // Frame 1 is the method that called CurrentView. When GetViews calls it, the region
            // name becomes "OrderChangeConformView".
            var method = new StackTrace().GetFrame(1).GetMethod();

            return new RegionView<OrderChangeConformView>("PayContent", method.ReflectedType.Name);
        }

        private void Close_Click(object sender, EventArgs e)
        {
            // Returning to PayNullView has the same effect as Cancel.
            NavService.NavigateToPage<PayNullView>(true);
        }

        /// <summary>
        /// 直接进入换货牌
        /// </summary>
        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<OrderChangeMethodView>(true);
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<PayNullView>(true);
        }

        public string GoodName
        {
            get { return (string)this.GetValue(GoodNameProperty); }
            set { this.SetValue(GoodNameProperty, value); }
        }

        public string Qty
        {
            get { return (string)this.GetValue(QtyProperty); }
            set { this.SetValue(QtyProperty, value); }
        }

        public string Memo
        {
            get { return (string)this.GetValue(MemoProperty); }
            set { this.SetValue(MemoProperty, value); }
        }

        public bool IsCheck
        {
            get { return (bool)this.GetValue(IsCheckProperty); }
            set { this.SetValue(IsCheckProperty, value); }
        }

        private void Yes_Click(object sender, RoutedEventArgs e)
        {
            IsCheck = true;
        }
        
        private void No_Click(object sender, RoutedEventArgs e)
        
        {
            IsCheck = false;
        }
    }
}
