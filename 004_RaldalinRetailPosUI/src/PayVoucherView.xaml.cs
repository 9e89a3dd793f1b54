/*
 * Code-behind for the voucher payment page: Loaded focuses the code box and marks the view alive,
 * and Unloaded clears that mark. Esc, closing and cancelling return to PayView, confirming goes to
 * PaySucceedView, and the voucher button opens VoucherSelectView. GetViews tells the navigation
 * which views fill the pay regions, and the two text boxes filter typed input through RegexHelper.
 */
using Prism.Regions;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// PayVoucherView.xaml 的交互逻辑
    /// </summary>
    public partial class PayVoucherView: UserControl
    {
        /// <summary>
        /// Both properties default to an empty string, not null.
        /// </summary>
        public static DependencyProperty VoucherCodeProperty = DependencyProperty.Register("VoucherCode", typeof(string), typeof(PayVoucherView), new PropertyMetadata(""));
        public static DependencyProperty VoucherNumProperty = DependencyProperty.Register("VoucherNum", typeof(string), typeof(PayVoucherView), new PropertyMetadata(""));

        public PayVoucherView()
        {
            InitializeComponent();

            this.Loaded += (s, e) => { 
                TbCode.Focus();
                IsAlive = true;
            };
            this.Unloaded += (s, e) => {
                IsAlive = false;
            };
            // The handler is attached to a shared event and is not detached here, so IsAlive keeps
            // it from acting while this view is unloaded.
            KeyEventCenter.EscPressed += (s, e) => {
                if (!IsAlive)
                    return;
                Cancel_Click(null, null);
            };
        }
        bool IsAlive { get; set; }

        public string VoucherCode
        {
            get { return (string)GetValue(VoucherCodeProperty); }
            set { SetValue(VoucherCodeProperty, value); }
        }
        public string VoucherNum
        {
            get { return (string)GetValue(VoucherNumProperty); }
            set { SetValue(VoucherNumProperty, value); }
        }

        public static object[] GetViews()
        {
            // The pay layout goes into "PayRegion" and this view into "PayContent".
            return new object[2] { new RegionView<PayLayout>("PayRegion", "PayLayout"), CurrentView() };
        }
        public static object CurrentView()
        {
            // Frame 1 is the calling method; when called from GetViews its ReflectedType is
            // PayVoucherView, so the view is registered under the name "PayVoucherView".
            MethodBase callInfo = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod();
            return new RegionView<PayVoucherView>("PayContent", callInfo.ReflectedType.Name);
        }

        private void Close_Click(object sender, System.EventArgs e)
        {
            NavService.NavigateToPage<PayView>(true);
        }

        private void Enter_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<PaySucceedView>(true);
        }
        private void Voucher_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<VoucherSelectView>(true);
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<PayView>(true);
        }

        private void TbCode_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // When the helper returns true, Handled blocks the typed text from entering the box.
            e.Handled = RegexHelper.IsMatchInt(e.Text);
        }
        private void TbValue_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The current box text is passed along so the helper can judge the new characters
            // against what is already typed.
            e.Handled = RegexHelper.IsMatchDecimal(e.Text, TbValue.Text);
        }
    }
}
