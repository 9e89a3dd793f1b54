/*
 * Shows payment details on a second screen: decimal dependency properties carry the original,
 * final, discount, paid, remaining and change amounts, a string carries the quantity, and Info
 * carries a SecondInfo object. UpdatePaymentList rebuilds the StackMultiPayResult panel from
 * Info.paymentInfoModels, adding one MultiPayResultItem per payment with its method name and
 * amount. Nothing in this class calls UpdatePaymentList when Info changes, so callers assign Info
 * first and call it again whenever the payment list changes.
 */
using Raldalin.RetailPos.Common;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// PayingInfoSecond.xaml 的交互逻辑
    /// </summary>
    public partial class PayingInfoSecond : UserControl
    {
        public PayingInfoSecond()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 第二屏信息
        /// </summary>
        public static DependencyProperty InfoProperty = DependencyProperty.Register("Info", typeof(SecondInfo), typeof(PayingInfoSecond));
        /// <summary>
        /// Registered without metadata, so Info is null until a caller assigns it; it must be
        /// assigned before UpdatePaymentList runs.
        /// </summary>
        public SecondInfo Info
        {
            get { return (SecondInfo)GetValue(InfoProperty); }
            set { SetValue(InfoProperty, value); }
        }

        /// <summary>
        /// 原价
        /// </summary>
        public static DependencyProperty OriginalPriceProperty = DependencyProperty.Register("OriginalPrice", typeof(decimal), typeof(PayingInfoSecond), new PropertyMetadata(0.00m));
        public decimal OriginalPrice
        {
            get { return (decimal)GetValue(OriginalPriceProperty); }
            set { SetValue(OriginalPriceProperty, value); }
        }

        /// <summary>
        /// 最终价格
        /// </summary>
        public static DependencyProperty FinalPriceProperty = DependencyProperty.Register("FinalPrice", typeof(decimal), typeof(PayingInfoSecond), new PropertyMetadata(0.00m));
        public decimal FinalPrice
        {
            get { return (decimal)GetValue(FinalPriceProperty); }
            set { SetValue(FinalPriceProperty, value); }
        }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public static DependencyProperty DiscountPriceProperty = DependencyProperty.Register("DiscountPrice", typeof(decimal), typeof(PayingInfoSecond), new PropertyMetadata(0.00m));
        public decimal DiscountPrice
        {
            get { return (decimal)GetValue(DiscountPriceProperty); }
            set { SetValue(DiscountPriceProperty, value); }
        }

        /// <summary>
        /// 实收金额
        /// </summary>
        public static DependencyProperty PaymentAmountProperty = DependencyProperty.Register("PaymentAmount", typeof(decimal), typeof(PayingInfoSecond), new PropertyMetadata(0.00m));
        public decimal PaymentAmount
        {
            get { return (decimal)GetValue(PaymentAmountProperty); }
            set { SetValue(PaymentAmountProperty, value); }
        }

        /// <summary>
        /// 剩余金额
        /// </summary>
        public static DependencyProperty SurplusAmountProperty = DependencyProperty.Register("SurplusAmount", typeof(decimal), typeof(PayingInfoSecond), new PropertyMetadata(0.00m));
        public decimal SurplusAmount
        {
            get { return (decimal)GetValue(SurplusAmountProperty); }
            set { SetValue(SurplusAmountProperty, value); }
        }

        /// <summary>
        /// 找零金额
        /// </summary>
        public static DependencyProperty FindOutAmountProperty = DependencyProperty.Register("FindOutAmount", typeof(decimal), typeof(PayingInfoSecond), new PropertyMetadata(0.00m));
        public decimal FindOutAmount
        {
            get { return (decimal)GetValue(FindOutAmountProperty); }
            set { SetValue(FindOutAmountProperty, value); }
        }
        /// <summary>
        /// 商品结算的数量
        /// </summary>

        public static DependencyProperty QtyProperty = DependencyProperty.Register("Qty", typeof(string), typeof(PayingInfoSecond), new PropertyMetadata("0"));
        /// <summary>
        /// Unlike the amounts, the quantity is kept as text, starting at "0".
        /// </summary>
        public string Qty
        {
            get { return (string)GetValue(QtyProperty); }
            set { SetValue(QtyProperty, value); }
        }

        /// <summary>
        /// 更新支付历史信息
        /// </summary>
        public void UpdatePaymentList()
        {
            // Clears first so repeated calls replace the list instead of appending to it; this
            // also leaves the panel empty when the list turns out null or empty.
            StackMultiPayResult.Children.Clear();

            List<PaymentInfoModel> paymentList = this.Info.paymentInfoModels;

            // For a null or empty list the method stops here, leaving the panel empty and
            // TbDetail's visibility as it was.
            if (paymentList == null)
                return;

            if (paymentList.Count == 0)
                return;

            foreach (PaymentInfoModel payment in paymentList)
            {
                // Each entry is fixed at 200 by 40, aligned left and pulled 20 units left by the
                // negative margin; with three payments the panel gets three such items.
                MultiPayResultItem item = new MultiPayResultItem()
                {
                    Method = payment.PayWayName,
                    Amount = payment.PaymentAmount,
                    Margin = new Thickness(-20, 0, 0, 0),
                    Width = 200,
                    Height = 40,
                    HorizontalAlignment = HorizontalAlignment.Left,
                };

                StackMultiPayResult.Children.Add(item);
            }            
            // Reached only after at least one item was added, so here the count is above zero and
            // TbDetail is made visible.
            TbDetail.Visibility = paymentList.Count == 0 ? Visibility.Collapsed : Visibility.Visible;
        }       
    }
}
