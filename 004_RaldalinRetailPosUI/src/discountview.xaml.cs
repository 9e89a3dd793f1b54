/*
 * Lets the cashier lower an order total before paying, either by a discount rate in tenths (8.5
 * means 85% of the price) or by typing the final amount. Set stores the total rounded to two
 * places, and Loaded copies it into DiscountPrice and the amount editor, then focuses the editor.
 * Pay hands DiscountPrice to discount_CallBack and then navigates to PayView. Cancel and Esc
 * navigate to PayNullView. IsAlive, switched by Loaded and Unloaded, stops the shared Esc handler
 * from acting while this view is not shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Prism.Regions;
using Raldalin.RetailPos.Interface;
using Raldalin.RetailPos.Common;
using static Raldalin.RetailPos.Interface.Api;
using GalaSoft.MvvmLight.Messaging;
using Raldalin.RetailPos.Common.Enums;

namespace Raldalin.RetailPos.UI
{
    public partial class DiscountView : UserControl
    {
        /// <summary>
        /// Order total before discount, written by Set and copied into DiscountPrice on Loaded.
        /// </summary>
        public static DependencyProperty OriginalPriceProperty
            = DependencyProperty.Register("OriginalPrice", typeof(decimal), typeof(DiscountView), new PropertyMetadata(decimal.Zero));

        /// <summary>
        /// Rate text in tenths, for example "8.5"; an empty string means no rate applies.
        /// </summary>
        public static DependencyProperty PercentProperty
            = DependencyProperty.Register("Percent", typeof(string), typeof(DiscountView), new PropertyMetadata(""));

        public static DependencyProperty DiscountPriceProperty
            = DependencyProperty.Register("DiscountPrice", typeof(decimal), typeof(DiscountView), new PropertyMetadata(decimal.Zero));
        /// <summary>
        /// Receives DiscountPrice when Pay is clicked; if it is unset, Pay only navigates.
        /// </summary>
        internal Action<decimal> discount_CallBack;
        public DiscountView()
        {
            this.InitializeComponent();

            this.Loaded += (s, e) =>
            {
                // Starting at the full price means that paying without any change charges the
                // whole total.
                DiscountPrice = OriginalPrice;
                MoneyDecimal.Amount = DiscountPrice.ToString();
                MoneyDecimal.TbMoney.Focus();
                // Selecting the text lets the first keystroke replace the amount instead of adding
                // to it.
                MoneyDecimal.TbMoney.SelectAll();
                IsAlive = true;
            };
            this.Unloaded += (s, e) =>
            {
                IsAlive = false;
            };
            // The Esc event is raised for all subscribers, so the IsAlive check keeps an instance
            // that is not shown from navigating.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Cancel_Click(null, null);
            };
        }
        bool IsAlive { get; set; }
        public void Set(decimal OrderAmount)
        {
            // Formatting with "f2" and parsing back keeps two decimals; for example, 12.346
            // becomes 12.35.
            OriginalPrice = decimal.Parse(OrderAmount.ToString("f2"));
        }

        /// <summary>
        /// 原价
        /// </summary>
        public decimal OriginalPrice
        {
            get { return (decimal)GetValue(OriginalPriceProperty); }
            set { SetValue(OriginalPriceProperty, value); }
        }
        /// <summary>
        /// 折扣
        /// </summary>
        public string Percent
        {
            get { return (string)GetValue(PercentProperty); }
            set { SetValue(PercentProperty, value); }
        }
        /// <summary>
        /// 折扣价
        /// </summary>
        public decimal DiscountPrice
        {
            get { return (decimal)GetValue(DiscountPriceProperty); }
            set { SetValue(DiscountPriceProperty, value); }
        }

        /// <summary>
        /// Registers PayLayout in PayRegion and this view in PayContent.
        /// </summary>
        public static object[] GetViews()
        {
            return new object[]
            {
               new RegionView<PayLayout>("PayRegion", "PayLayout"),
               CurrentView(),
            };
        }
        public static object CurrentView()
        {
            return new RegionView<DiscountView>("PayContent", "DiscountView");
        }


        void ComfirmResult()
        {
            discount_CallBack?.Invoke(DiscountPrice);
        }

        void Enter_Click(object sender, RoutedEventArgs e)
        {
        }

        void Pay_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If the callback throws, the catch returns before navigation, so the cashier
                // stays on this view.
                ComfirmResult();
            }
            catch
            {
                return;
            }    
            Api.PayService.IsToRecharge = false;// 充值标志位
            NavService.NavigateToPage<PayView>();
        }
        void Close_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<PayNullView>();
        }
        void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close_Click(null, null);
        }

        /// <summary>
        /// Each preset is divided by 10 in TbPercent_TextChanged; for example, "9.5" gives a rate
        /// of 0.95.
        /// </summary>
        private void Btn95_Click(object sender, RoutedEventArgs e)
        {
            Percent = "9.5";
        }

        private void Btn88_Click(object sender, RoutedEventArgs e)
        {
            Percent = "8.8";
        }

        private void Btn85_Click(object sender, RoutedEventArgs e)
        {
            Percent = "8.5";
        }

        private void Btn8_Click(object sender, RoutedEventArgs e)
        {
            Percent = "8.0";
        }
        //折扣变化计算价格
        private void TbPercent_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (TbPercent.Text == "") return;
            try
            {
                // With OriginalPrice 100.00 and text "8.5", the rate is 0.85 and DiscountPrice is
                // 85.00. Text above 10, such as "12", is reset to "10". That change raises this
                // handler again, which then computes at rate 1, which is the full price.
                decimal rate = Convert.ToDecimal(TbPercent.Text) / 10;
                if (rate > 1)
                {
                    TbPercent.Text = "10";
                    rate = 1;
                    TbPercent.SelectAll();
                    return;
                }
                DiscountPrice = Math.Round(OriginalPrice * rate, 2);
                MoneyDecimal.Amount = DiscountPrice.ToString();
            }
            catch
            {

            }
        }

        private void TbPercent_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true rejects the keystroke. The checks below refine the result: a
            // leading "0" or "." is refused, at most three characters are allowed (such as "8.5"),
            // and nothing more is accepted once the value reaches 10.
            e.Handled = RegexHelper.IsMatchDecimal(e.Text, TbPercent.Text);
            if (e.Text == "0" && TbPercent.Text == "")
            {
                e.Handled = true;
            }
            // When text is selected, the input replaces the selection, so it is always accepted
            // and the length and value checks are skipped.
            if (TbPercent.SelectedText.Length > 0)
            {
                e.Handled = false;
                return;
            }


            if (TbPercent.Text.Length >= 3) e.Handled = true;
            try
            {
                // Empty text does not convert, so this check is skipped for it.
                if (Convert.ToDecimal(TbPercent.Text) >= 10)
                {
                    e.Handled = true;
                }
            }
            catch
            {
            }
            if (e.Text == "." && TbPercent.Text == "") e.Handled = true;
        }

        /// <summary>
        /// 价格变化折扣会消失
        /// </summary>
        private void IncomeAmount_ValueChanged(object sender, decimal e)
        {
            // If DiscountPrice no longer equals OriginalPrice × rate, the rate is cleared so it
            // does not show a discount that no longer applies. For example, with a total of 100
            // and rate "9", the price is 90.00; an amount of 88 clears the rate.
            try
            {
                decimal rate = Convert.ToDecimal(TbPercent.Text) / 10;
                if (DiscountPrice != Math.Round(OriginalPrice * rate, 2))
                {
                    Percent = "";
                }
            }
            catch
            {

            }

        }

        /// <summary>
        /// The Return key gives a keyboard path from the rate box to the amount editor and then to
        /// the Pay button.
        /// </summary>
        private void MoneyDecimal_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                BtnPay.Focus();
            }
        }

        private void TbPercent_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                MoneyDecimal.TbMoney.Focus();
            }
        }
    }


}
