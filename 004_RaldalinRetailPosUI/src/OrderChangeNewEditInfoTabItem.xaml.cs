/*
 * Shows one sale order line as a refundable item and hands that line back to the owner when a
 * refund is requested. The model-based constructor fills three dependency properties from a
 * SaleOrderDetailsModel: the remote image, the model itself and the quantity left to refund.
 * Refund_Click then passes the stored model to Refund_CallBack, which the owner must assign before
 * a click can have any effect.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderChangeNewEditInfoTabItem.xaml 的交互逻辑
    /// </summary>
    public partial class OrderChangeNewEditInfoTabItem : UserControl
    {
        public static DependencyProperty RefundProductInfoProperty =
            DependencyProperty.Register("RefundProductInfo", typeof(SaleOrderDetailsModel),
                typeof(OrderChangeNewEditInfoTabItem), new PropertyMetadata(null));

        /// <summary>
        /// The default is ImageHelper.DefaultProductImage, so a control built with the
        /// parameterless constructor shows that image; the model-based constructor replaces it.
        /// </summary>
        public static DependencyProperty GoodImageProperty =
            DependencyProperty.Register("GoodImage", typeof(System.Windows.Media.ImageSource),
                typeof(OrderChangeNewEditInfoTabItem), new PropertyMetadata(ImageHelper.DefaultProductImage));

        /// <summary>
        /// This is the quantity still refundable. It stays 0 until the model-based constructor sets
        /// it.
        /// </summary>
        public static DependencyProperty CanRefundTotalProperty =
            DependencyProperty.Register("CanRefundTotal", typeof(decimal),
                typeof(OrderChangeNewEditInfoTabItem), new PropertyMetadata(0m));

        /// <summary>
        /// The owning view sets this. If it is left null, a click does nothing because the call at
        /// the handler is null-conditional.
        /// </summary>
        internal Action<SaleOrderDetailsModel> Refund_CallBack;

        public OrderChangeNewEditInfoTabItem()
        {
            InitializeComponent();
        }

        public OrderChangeNewEditInfoTabItem(SaleOrderDetailsModel saleOrderDetailsModel) : this()
        {
            // A null model throws here, at the first member access, before any property is set.
            GoodImage = ImageHelper.GetRemoteImage(saleOrderDetailsModel.ImageHttpUrl, null);
            RefundProductInfo = saleOrderDetailsModel;
            // For example, TotalNum 5 and RefundNum 2 give CanRefundTotal 3. The value is computed
            // once and is not refreshed if the model's counts change later.
            CanRefundTotal = saleOrderDetailsModel.TotalNum - saleOrderDetailsModel.RefundNum;
        }

        public SaleOrderDetailsModel RefundProductInfo
        {
            get { return (SaleOrderDetailsModel) GetValue(RefundProductInfoProperty); }
            set { SetValue(RefundProductInfoProperty, value); }
        }

        public System.Windows.Media.ImageSource GoodImage
        {
            get { return (System.Windows.Media.ImageSource) GetValue(GoodImageProperty); }
            set { SetValue(GoodImageProperty, value); }
        }

        public decimal CanRefundTotal
        {
            get { return (decimal) GetValue(CanRefundTotalProperty); }
            set { SetValue(CanRefundTotalProperty, value); }
        }

        private void Refund_Click(object sender, RoutedEventArgs e)
        {
            // Sends the whole stored model, not a quantity. The model is null if the parameterless
            // constructor was used and nothing set RefundProductInfo.
            Refund_CallBack?.Invoke(RefundProductInfo);
        }
    }
}
