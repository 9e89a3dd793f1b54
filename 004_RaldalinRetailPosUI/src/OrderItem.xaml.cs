/*
 * Displays one historical order as a selectable row. The model constructor copies the order's Id,
 * formatted time and Memo into dependency properties for XAML binding and keeps the whole model in
 * Info. Clicking Select marks the row as checked and passes Info to orderItem_CallBack, which the
 * owner sets after construction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Interface;
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderItem.xaml 的交互逻辑
    /// </summary>
    public partial class OrderItem : UserControl
    {
        /// <summary>
        /// Keeps the full model, so the callback gets the order itself rather than the display
        /// strings.
        /// </summary>
        public static DependencyProperty InfoProperty = DependencyProperty.Register("Info"
            , typeof(HistoricalListModel), typeof(OrderItem)
            , new PropertyMetadata(null));
        /// <summary>
        /// The defaults "ID" and the order-time label show only on rows built with the
        /// parameterless constructor.
        /// </summary>
        public static DependencyProperty IdProperty = DependencyProperty.Register("Id"
            , typeof(string), typeof(OrderItem)
            , new PropertyMetadata("ID"));

        public static DependencyProperty OrderTimeProperty = DependencyProperty.Register("OrderTime"
            , typeof(string), typeof(OrderItem)
            , new PropertyMetadata("订单时间"));

        public static DependencyProperty MemoProperty = DependencyProperty.Register("Memo"
            , typeof(string), typeof(OrderItem)
            , new PropertyMetadata(""));

        public static DependencyProperty IsCheckProperty = DependencyProperty.Register("IsCheck"
            , typeof(bool), typeof(OrderItem)
            , new PropertyMetadata(false));

        public OrderItem()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// historicalListModel must not be null; every field is read from it without a check.
        /// </summary>
        public OrderItem(HistoricalListModel historicalListModel) : this()
        {
            this.Info = historicalListModel;
            this.Id = historicalListModel.Id;
            // HH is the 24-hour clock, so 2:05:09 PM is shown as 14:05:09.
            this.OrderTime = historicalListModel.ListTime.ToString("yyyy-MM-dd HH:mm:ss");
            this.Memo = historicalListModel.Memo;
        }
        public HistoricalListModel Info
        {
            get { return (HistoricalListModel)GetValue(InfoProperty); }
            set { SetValue(InfoProperty, value); }
        }
        public string Id
        {
            get { return (string)GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }
        public string OrderTime
        {
            get { return (string)GetValue(OrderTimeProperty); }
            set { SetValue(OrderTimeProperty, value); }
        }
        public string Memo
        {
            get { return (string)GetValue(MemoProperty); }
            set { SetValue(MemoProperty, value); }
        }
        public bool IsCheck
        {
            get { return (bool)GetValue(IsCheckProperty); }
            set { SetValue(IsCheckProperty, value); }
        }
        /// <summary>
        /// IsCheck is only ever set to true here and is never cleared in this class, so unchecking
        /// other rows is left to whoever holds them.
        /// </summary>
        public void Select_Click(object sender, RoutedEventArgs e)
        {
            this.IsCheck = true;
            this.orderItem_CallBack?.Invoke(this.Info);
        }

        /// <summary>
        /// Internal, so it can only be set from inside this assembly; while it is null, a click
        /// just sets IsCheck.
        /// </summary>
        internal Action<HistoricalListModel> orderItem_CallBack;
    }
}
