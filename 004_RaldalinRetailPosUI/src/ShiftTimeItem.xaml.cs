/*
 * Lets the user pick a time of day as an hour and a minute held in dependency properties, so
 * bindings see every change. The click handlers either step a value up or down with wrap-around,
 * or load it from a neighbouring element's Txt text. Every handler, including the one for closing
 * the popup, sets IsSet to true, and nothing here sets it back to false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Style;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// ShiftTimeItem.xaml 的交互逻辑
    /// </summary>
    public partial class ShiftTimeItem : UserControl
    {

        public static DependencyProperty HourProperty =
            DependencyProperty.Register("Hour", typeof(int), typeof(ShiftTimeItem), new PropertyMetadata(0));

        public static DependencyProperty MinuteProperty =
               DependencyProperty.Register("Minute", typeof(int), typeof(ShiftTimeItem), new PropertyMetadata(0));

        /// <summary>
        /// Starts false and turns true on the first interaction, so an untouched default 0:00 can
        /// be told apart from a chosen time.
        /// </summary>
        public static DependencyProperty IsSetProperty =
                DependencyProperty.Register("IsSet", typeof(bool), typeof(ShiftTimeItem), new PropertyMetadata(false));


        public int Hour
        {
            get { return (int)GetValue(HourProperty); }
            set { SetValue(HourProperty, value); }
        }

        public int Minute
        {
            get { return (int)GetValue(MinuteProperty); }
            set { SetValue(MinuteProperty, value); }
        }

        public bool IsSet
        {
            get { return (bool)GetValue(IsSetProperty); }
            set { SetValue(IsSetProperty, value); }
        }


        public ShiftTimeItem()
        {
            InitializeComponent();
        }

        private void HourAdd_Click(object sender, RoutedEventArgs e)
        {
            this.Hour++;
            // Wraps 23 to 24 to 0, keeping the hour within 0–23.
            if (this.Hour >= 24) this.Hour = 0;
            this.IsSet = true;
        }

        private void HourSub_Click(object sender, RoutedEventArgs e)
        {
            // Raising 0 to 24 first makes the decrement give 23; the property briefly holds 24
            // between the two writes.
            if (this.Hour == 0) this.Hour = 24;
            this.Hour--;
            this.IsSet = true;
        }


        private void MinuteAdd_Click(object sender, RoutedEventArgs e)
        {
            this.Minute++;
            // 59 + 1 = 60 wraps to 0.
            if (this.Minute == 60) this.Minute = 0;
            this.IsSet = true;
        }

        private void MinuteSub_Click(object sender, RoutedEventArgs e)
        {
            // Same wrap as the hour: 0 becomes 60, then 59.
            if (this.Minute == 0) this.Minute = 60;
            this.Minute--;
            this.IsSet = true;
        }
        /// <summary>
        /// 关闭弹出框自动修改
        /// </summary>
        private void PopPanel_Closed(object sender, EventArgs e)
        {
            // Marks the time as chosen even if no value changed while the popup was open.
            this.IsSet = true;
        }

        private void MinuteNext_Click(object sender, RoutedEventArgs e)
        {

            // Convert.ToInt16 throws on non-numeric text, and the parsed value is stored as it is,
            // without the wrap the step handlers apply.
            this.Minute = Convert.ToInt16(MinuteNext.Txt);
            this.IsSet = true;
        }

        private void HourNext_Click(object sender, RoutedEventArgs e)
        {

            this.Hour = Convert.ToInt16(HourNext.Txt);
            this.IsSet = true;
        }

        private void MinutePrev_Click(object sender, RoutedEventArgs e)
        {

            this.Minute = Convert.ToInt16(MinutePrev.Txt);
            this.IsSet = true;
        }

        private void HourPrev_Click(object sender, RoutedEventArgs e)
        {

            this.Hour = Convert.ToInt16(HourPrev.Txt);
            this.IsSet = true;
        }
    }
}
