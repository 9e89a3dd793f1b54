/*
 * Shop payment screen placed in the pay layout's content region. Its Code and Discount dependency
 * properties default to empty strings. GetViews returns the shared PayLayout region view plus this
 * control's own view, named after the caller of CurrentView. Esc, cancel and close all lead back
 * to PayView, and confirming goes to PaySucceedView without calling ErpEventCenter. IsAlive is set
 * by Loaded and Unloaded, so the shared Esc handler acts only while the control is loaded.
 */
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// PayShopView.xaml 的交互逻辑
    /// </summary>
    public partial class PayShopView : UserControl
    {
        /// <summary>
        /// Code is registered against PayShopView so XAML bindings can target it. The metadata
        /// default makes an unset code read as an empty string rather than null.
        /// </summary>
        public static DependencyProperty CodeProperty = DependencyProperty.Register("Code", typeof(string), typeof(PayShopView), new PropertyMetadata(""));
        public static DependencyProperty DiscountProperty = DependencyProperty.Register("Discount", typeof(string), typeof(PayShopView), new PropertyMetadata(""));

        public PayShopView()
        {
            InitializeComponent();
            this.Loaded += (s, e) => { IsAlive = true; };
            this.Unloaded += (s, e) => { IsAlive = false; };
            // Esc goes through Cancel_Click, which reuses Close_Click.
            KeyEventCenter.EscPressed += (s, e) => {
                if (!IsAlive)
                    return;
                Cancel_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        public static object[] GetViews()
        {
            return new object[] {
                new RegionView<PayLayout>("PayRegion", "PayLayout"),
                CurrentView()
            };
        }

        public static object CurrentView()
        {
            var st = new System.Diagnostics.StackTrace();
            // Frame 1 is the method that called CurrentView. From GetViews its ReflectedType is
            // PayShopView, so the region view is named "PayShopView".
            MethodBase mb = st.GetFrame(1).GetMethod();
            return new RegionView<PayShopView>("PayContent", mb.ReflectedType.Name);
        }

        private void Close_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<PayView>();
        }

        private void Enter_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<PaySucceedView>();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            Close_Click(null, null);
        }

        public string Code
        {
            // The wrapper only reads and writes the dependency property, so values set by bindings
            // or styles show up here too.
            get { return (string)GetValue(CodeProperty); }
            set { SetValue(CodeProperty, value); }
        }

        public string Discount
        {
            get { return (string)GetValue(DiscountProperty); }
            set { SetValue(DiscountProperty, value); }
        }
    }
}
