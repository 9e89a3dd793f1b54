/*
 * Shows one refund sale order as a list row. The constructor that takes a SaleOrderInfoModel keeps
 * the model in OrderInfo, formats its fields into string dependency properties for the XAML, and
 * fills StackImage with one thumbnail per order detail. The buttons read OrderInfo later. The
 * detail button opens a refund info page chosen by sale type. The print button reloads the order
 * by Id and prints it as a reprint.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Newtonsoft.Json;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.RetailPos.Style;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderRefundListItem.xaml 的交互逻辑
    /// </summary>
    public partial class OrderRefundListItem : UserControl
    {
        public OrderRefundListItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so InitializeComponent has created
        /// StackImage and the other XAML elements before any property is set or any image is added.
        /// </summary>
        public OrderRefundListItem(SaleOrderInfoModel saleOrder)
            : this()
        {
            OrderInfo = saleOrder;
            OrderId = saleOrder.OrderNo;
            Status = saleOrder.StateName;
            RefundName = saleOrder.CashierName;
            SalesName = saleOrder.GuiderName;
            // "0.##" drops trailing zeros and keeps at most two decimals: 3 gives "3", 2.50 gives
            // "2.5", and 1.456 gives "1.46".
            GoodCount = saleOrder.ProductTotalNum.ToString("0.##");
            // "F2" always shows two decimals, so 12.5 becomes "12.50".
            RefundAmount = saleOrder.OrderAmount.ToString("F2");
            CreateTime = Formater.GetDateTimeSection(saleOrder.CreateTime);
            // When BuyerName is null or empty, the fixed walk-in text is shown. Otherwise the
            // buyer's mobile phone number is shown, not the name.
            MemberName = !(string.IsNullOrEmpty(saleOrder.BuyerName)) ? saleOrder.BuyerMobilePhone : "散客";

            // Each detail line adds one 64 by 64 image with a 10-unit left gap, in detail order.
            // An order with no details leaves the strip empty.
            foreach (var item in saleOrder.Details)
            {
                if (string.IsNullOrEmpty(item.ImageHttpUrl))
                {
                    // Details without an image URL use the application resource
                    // Images.Demo.Good.None. FindResource throws if that key is not defined
                    // anywhere the application can reach.
                    StackImage.Children.Add(new Image()
                    {
                        Width = 64,
                        Height = 64,
                        Margin = new Thickness(10, 0, 0, 0),
                        Source = Application.Current.FindResource("Images.Demo.Good.None") as BitmapImage


                    });
                }
                else
                {
                    // Remote images come from ImageHelper.GetRemoteImage, called once per detail
                    // while the constructor runs.
                    StackImage.Children.Add(new Image() { Width = 64, Height = 64, Margin = new Thickness(10, 0, 0, 0), Source = ImageHelper.GetRemoteImage(item.ImageHttpUrl) });

                }
            }
        }

        /// <summary>
        /// The default is null. Only the model-taking constructor or an outside assignment sets it,
        /// and both button handlers read its Id and SaleType.
        /// </summary>
        public static DependencyProperty OrderInfoProperty = DependencyProperty.Register("OrderInfo", typeof(SaleOrderInfoModel), typeof(OrderRefundListItem), new PropertyMetadata(null));

        public SaleOrderInfoModel OrderInfo
        {
            get { return (SaleOrderInfoModel)GetValue(OrderInfoProperty); }
            set { SetValue(OrderInfoProperty, value); }
        }

        public static DependencyProperty MemberNameProperty = DependencyProperty.Register("MemberName", typeof(string), typeof(OrderRefundListItem), new PropertyMetadata(""));

        public string MemberName
        {
            get { return (string)GetValue(MemberNameProperty); }
            set { SetValue(MemberNameProperty, value); }
        }




        public static DependencyProperty OrderIdProperty = DependencyProperty.Register("OrderId", typeof(string), typeof(OrderRefundListItem), new PropertyMetadata("订单号"));

        public string OrderId
        {
            get { return (string)GetValue(OrderIdProperty); }
            set { SetValue(OrderIdProperty, value); }
        }

        public static DependencyProperty CreateTimeProperty = DependencyProperty.Register("CreateTime", typeof(string), typeof(OrderRefundListItem), new PropertyMetadata("创建时间"));

        public string CreateTime
        {
            get { return (string)GetValue(CreateTimeProperty); }
            set { SetValue(CreateTimeProperty, value); }
        }

        public static DependencyProperty RefundNameProperty = DependencyProperty.Register("RefundName", typeof(string), typeof(OrderRefundListItem), new PropertyMetadata("收银员"));

        public string RefundName
        {
            get { return (string)GetValue(RefundNameProperty); }
            set { SetValue(RefundNameProperty, value); }
        }

        public static DependencyProperty SalesNameProperty = DependencyProperty.Register("SalesName", typeof(string), typeof(OrderRefundListItem), new PropertyMetadata("导购员"));

        public string SalesName
        {
            get { return (string)GetValue(SalesNameProperty); }
            set { SetValue(SalesNameProperty, value); }
        }

        public static DependencyProperty GoodCountProperty = DependencyProperty.Register("GoodCount", typeof(string), typeof(OrderRefundListItem), new PropertyMetadata("商品数量"));

        public string GoodCount
        {
            get { return (string)GetValue(GoodCountProperty); }
            set { SetValue(GoodCountProperty, value); }
        }

        public static DependencyProperty RefundAmountProperty = DependencyProperty.Register("RefundAmount", typeof(string), typeof(OrderRefundListItem), new PropertyMetadata("RefundAmount"));

        public string RefundAmount
        {
            get { return (string)GetValue(RefundAmountProperty); }
            set { SetValue(RefundAmountProperty, value); }
        }

        public static DependencyProperty StatusProperty = DependencyProperty.Register("Status", typeof(string), typeof(OrderRefundListItem), new PropertyMetadata(""));

        public string Status
        {
            get { return (string)GetValue(StatusProperty); }
            set { SetValue(StatusProperty, value); }
        }

        public static DependencyProperty ModelOrderProperty = DependencyProperty.Register("ModelOrder", typeof(OrderModel), typeof(OrderRefundListItem), new PropertyMetadata(new OrderModel()));

        public OrderModel ModelOrder
        {
            get { return (OrderModel)GetValue(ModelOrderProperty); }
            set { SetValue(ModelOrderProperty, value); }
        }

        /// <summary>
        /// Online (mini-app) orders use their own refund view; every other sale type uses
        /// OrderRefundInfoView. SetContent runs on the page returned by navigation.
        /// </summary>
        private void Detail_Click(object sender, RoutedEventArgs e)
        {
            // OrderInfo must be set before this handler runs; the parameterless constructor leaves
            // it null.
            if (OrderInfo.SaleType == EOrderSaleType.Online)
            {
                var mini = NavService.NavigateToPage<OrderMiniRefundInfoView>();
                mini.SetContent(OrderInfo.Id);
            }
            else
            {
                var refund = NavService.NavigateToPage<OrderRefundInfoView>();
                refund.SetContent(OrderInfo.Id);


            }
        }

        private void Print_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The order is fetched again by Id rather than printed from OrderInfo, so the
                // printout uses the detail model the order service returns.
                var model = Api.OrderService.GetSaleOrderDetail(OrderInfo.Id);
                if (model != null && model.Successed)
                {
                    // Flags the fetched data as a reprint before it reaches the printer service.
                    model.Data.IsRePrintOrder = true;
                    IModelPropertyCollection orderItemList = new OrderPropertyCollection();

                    // Prints with a new OrderPropertyCollection and the
                    // ChangeAndRefundOrderTemplate.xml template.
                    Api.PrinterSettingsService.Print(orderItemList, model.Data, "ChangeAndRefundOrderTemplate.xml");
                }
                else
                {
                    // A null result, or one with Successed false, shows a failed-to-get-order
                    // caution and prints nothing.
                    MessageCenter.ShowCautionMessage("获取订单失败");
                    return;

                }
            }
            catch (Exception)
            {
                // Any exception from fetching or printing is caught here and shown as a
                // print-failure caution, so it does not leave the click handler.
                MessageCenter.ShowCautionMessage("打印失败");
            }
        }
    }
}
