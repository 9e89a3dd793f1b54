/*
 * Card recharge panel in WPF that raises close, confirm and cancel events for a host to handle and
 * exposes the recharge amount as the Money dependency property. Four preset buttons pass fixed
 * amounts to KeyBoardHelper, and typed characters in TbCode are filtered through RegexHelper
 * before they reach the box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Raldalin.RetailPos.Interface;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 点卡充值
    /// </summary>
    public partial class ReChargeModule : UserControl
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        public ReChargeModule()
        {
            InitializeComponent();

            // Focus is set in Loaded because a WPF element can take keyboard focus only once it is
            // in a live visual tree.
            this.Loaded += (s,e)=> 
            {
                TbCode.Focus();
            };
        }


        #region 关闭按钮事件
        /// <summary>
        /// 关闭事件
        /// </summary>
        public event EventHandler CloseClick;
        private void Close_Click(object sender, EventArgs e)
        {
            // With no subscribers nothing happens, and the sender is this control rather than the
            // clicked button.
            CloseClick?.Invoke(this, EventArgs.Empty);

        }
        #endregion
        #region 确定按钮事件
        public event EventHandler EnterClick;
        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            EnterClick?.Invoke(this, EventArgs.Empty);
        }


        #endregion
        #region 取消按钮事件
        /// <summary>
        /// 取消按钮
        /// </summary>
        public event EventHandler CancelClick;
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            CancelClick?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region 充值金额
        /// <summary>
        /// 充值金额
        /// </summary>
        public static DependencyProperty MoneyProperty = DependencyProperty.Register("Money", typeof(string), typeof(ReChargeModule), new PropertyMetadata(""));

        /// <summary>
        /// 充值金额
        /// </summary>
        public string Money
        {
            // Backed by MoneyProperty with an empty string as default; no validation is done here.
            get { return (string)GetValue(MoneyProperty); }
            set { SetValue(MoneyProperty, value); }
        }

        #endregion

        #region 充值按钮

        /// <summary>
        /// The four preset handlers differ only in the amount string they pass to SendNumValue.
        /// </summary>
        private void ReCharge100_Click(object sender, RoutedEventArgs e)
        {
            KeyBoardHelper.SendNumValue("100");
        }

        private void ReCharge200_Click(object sender, RoutedEventArgs e)
        {
            KeyBoardHelper.SendNumValue("200");
        }

        private void ReCharge300_Click(object sender, RoutedEventArgs e)
        {
            KeyBoardHelper.SendNumValue("300");
        }

        private void ReCharge500_Click(object sender, RoutedEventArgs e)
        {
            KeyBoardHelper.SendNumValue("500");
        }

        #endregion


        private void TbCode_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // When this is true, WPF stops the character from reaching TbCode; when false, it is
            // inserted.
            e.Handled = RegexHelper.IsMatchInt(e.Text);
        }
    }
}
