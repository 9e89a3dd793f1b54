using System;
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// One line picked for a refund on OrderRefundDetailView: the quantity to return (at most what is left of the line) and the
    /// reason. Save reports the line as edited, Delete takes it off the refund.
    /// </summary>
    public partial class OrderRefundNewDetailTabItem : UserControl
    {
        public Action<OrderRefundDetailsDto> Save_CallBack;
        public Action<OrderRefundDetailsDto> Delete_CallBack;

        public static DependencyProperty RefundDetailProperty = DependencyProperty.Register("RefundDetail", typeof(OrderRefundDetailsDto), typeof(OrderRefundNewDetailTabItem));
        public static DependencyProperty CanRefundTotalProperty = DependencyProperty.Register("CanRefundTotal", typeof(decimal), typeof(OrderRefundNewDetailTabItem), new PropertyMetadata(0m));

        public OrderRefundNewDetailTabItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The line starts as OrderRefundDetailView adds it: all that is left of it, at the price it was sold for.
        /// </summary>
        public OrderRefundNewDetailTabItem(SaleOrderDetailsModel detail) : this()
        {
            CanRefundTotal = detail.TotalNum - detail.RefundNum;
            RefundDetail = new OrderRefundDetailsDto
            {
                OrderDetailsId = detail.Id, ProductSkuId = detail.ProductSkuId, ProductName = detail.ProductName, ProductSkuName = detail.ProductSkuName,
                ReturnNum = CanRefundTotal, ReturnPrice = detail.BetweenThePrice, RefundReason = "七天无理由退货", RefundRemark = "", RefundStockType = EOrderRefundStockType.Warehousing,
            };
            TbQty.Text = CanRefundTotal.ToString("0.###");
            TbReason.Text = RefundDetail.RefundReason;
        }

        public OrderRefundDetailsDto RefundDetail
        {
            get { return (OrderRefundDetailsDto)GetValue(RefundDetailProperty); }
            set { SetValue(RefundDetailProperty, value); }
        }

        public decimal CanRefundTotal
        {
            get { return (decimal)GetValue(CanRefundTotalProperty); }
            set { SetValue(CanRefundTotalProperty, value); }
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            if (!decimal.TryParse(TbQty.Text, out var num) || num <= 0 || num > CanRefundTotal)
            {
                MessageCenter.ShowCautionMessage("退货数量为 0 到 " + CanRefundTotal.ToString("0.###"));
                return;
            }
            RefundDetail.ReturnNum = num;
            RefundDetail.RefundReason = TbReason.Text;
            RefundDetail.RefundStockType = CbToStock.IsChecked == true ? EOrderRefundStockType.Warehousing : EOrderRefundStockType.ReportLoss;
            Save_CallBack?.Invoke(RefundDetail);
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            Delete_CallBack?.Invoke(RefundDetail);
        }
    }
}
