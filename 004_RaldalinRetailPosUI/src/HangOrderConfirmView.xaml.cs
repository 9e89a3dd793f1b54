/*
 * Collects a memo when an order is put on hold and returns it through Confirm_CallBack: the memo
 * on Enter, null on Cancel, Close or Escape, and each path then navigates to PayNullView. IsAlive
 * is set on Loaded and cleared on Unloaded, so the global Escape handler acts only while the view
 * is shown.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.RetailPos.Style;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Raldalin.RetailPos.UI
{
    public partial class HangOrderConfirmView : UserControl
    {
        /// <summary>
        /// The default, and the reset in Loaded, make an untouched memo arrive at the callback as
        /// an empty string, while cancelling sends null.
        /// </summary>
        public static DependencyProperty MemoProperty = DependencyProperty.Register(
            "Memo",
            typeof(string),
            typeof(HangOrderConfirmView),
            new PropertyMetadata("")
        );

        public HangOrderConfirmView()
        {
            this.InitializeComponent();

            Loaded += (s, e) =>
            {
                this.TbxMemo.Focus();
                this.Memo = "";
                IsAlive = true;
            };

            Unloaded += (s, e) =>
            {
                IsAlive = false;
            };

            // The handler stays attached after Unloaded, so the IsAlive check keeps an unloaded
            // instance from cancelling.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                this.Cancel_Click(null, null);
            };
        }

        /// <summary>
        /// Receives the memo on confirm or null on cancel, so null is how a caller tells the two
        /// apart.
        /// </summary>
        internal Action<string> Confirm_CallBack;

        public string Memo
        {
            get { return (string)GetValue(MemoProperty); }
            set { SetValue(MemoProperty, value); }
        }

        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            Confirm_CallBack?.Invoke(this.Memo);
            NavService.NavigateToPage<PayNullView>(true);
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Confirm_CallBack?.Invoke(null);
            NavService.NavigateToPage<PayNullView>(true);
        }

        void Close_Click(object sender, EventArgs e)
        {
            Confirm_CallBack?.Invoke(null);
            NavService.NavigateToPage<PayNullView>(true);
        }

        bool IsAlive { get; set; }

        /// <summary>
        /// Lists the PayLayout region first, then this view placed in its PayContent region.
        /// </summary>
        public static Object[] GetViews()
        {
            return new object[]{
                new RegionView<PayLayout>("PayRegion", "PayLayout"),
                CurrentView()
            };
        }

        public static Object CurrentView()
        {
            var info = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod();
            return new RegionView<HangOrderConfirmView>("PayContent", "HangOrderConfirmView");
        }

        private void TbxMemo_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Once the box holds 24 characters, new input is blocked unless a selection would be
            // replaced; with 24 characters and 3 selected, a key is still accepted.
            if (TbxMemo.Text.Length >= 24 && TbxMemo.SelectedText.Length == 0)
            {
                e.Handled = true;
            }
        }
    }
}
