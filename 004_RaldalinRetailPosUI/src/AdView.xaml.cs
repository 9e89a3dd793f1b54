/*
 * Shows the customer-facing second screen. Each cart-changed event copies the current
 * second-screen info into one of two places, chosen by the info's type: the cart image and bill
 * summary, or the paying panel. InfoType is a dependency property that defaults to AllDeleted and
 * is overwritten from the service on each event. GetViews and CurrentView supply the region
 * descriptors that place this view in AdContent inside SecondLayout's SecondRegion.
 */
using Raldalin.RetailPos.Common.Enums;
using Raldalin.RetailPos.Interface;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 客户端数据展示界面
    /// </summary>
    public partial class AdView : UserControl
    {
        /// <summary>
        /// Registered as a dependency property so it can take part in WPF binding and styling. The
        /// default AllDeleted matches the switch case that changes nothing.
        /// </summary>
        public static DependencyProperty InfoTypeProperty = DependencyProperty.Register("InfoType", typeof(SecondType), typeof(AdView), new PropertyMetadata(SecondType.AllDeleted));
        public SecondType InfoType
        {
            get { return (SecondType)GetValue(InfoTypeProperty); }
            set { SetValue(InfoTypeProperty, value); }
        }
        public AdView()
        {
            InitializeComponent();
            // Subscribed in the constructor, so the view reacts to cart changes from the moment it
            // is created, even before it is loaded.
            ErpEventCenter.CartChanged += (s, e) =>
            {
                InfoType = Api.SecondScreenService.Info.InfoType;
                // Reads Api.SecondScreenService.Info again in each case, so the type and the figures
                // come from whatever Info holds when the event fires.
                switch (InfoType)
                {
                    case SecondType.Cart:
                        var cart = Api.SecondScreenService.Info;
                        ImageCart.Source = cart.BmpSource;
                        BillInfo.OriginalPrice = cart.OriginalPrice;
                        BillInfo.FinalPrice = cart.FinalPrice;
                        BillInfo.DiscountPrice = cart.DiscountPrice;
                        BillInfo.Qty = cart.Qty;
                        break;
                    case SecondType.Paying:
                        // The view is collapsed while the paying panel's fields are assigned. It
                        // is made visible again before the payment list is refreshed.
                        this.Visibility = Visibility.Collapsed;
                        var paying = Api.SecondScreenService.Info;
                        PayingInfo.Info = paying;
                        PayingInfo.OriginalPrice = paying.OriginalPrice;
                        PayingInfo.FinalPrice = paying.FinalPrice;
                        PayingInfo.DiscountPrice = paying.DiscountPrice;
                        PayingInfo.Qty = paying.Qty;
                        PayingInfo.PaymentAmount = paying.PaymentAmount;
                        PayingInfo.SurplusAmount = paying.SurplusAmount;
                        PayingInfo.FindOutAmount = paying.FindOutAmount;
                        this.Visibility = Visibility.Visible;
                        PayingInfo.UpdatePaymentList();
                        break;
                    // AllDeleted and any other type leave the shown cart and paying data as they
                    // were; only InfoType changes.
                    case SecondType.AllDeleted:
                        break;
                    default:
                        break;
                }
            };

            GetLocalImages();
        }
        /// <summary>
        /// Returns two descriptors: SecondLayout for SecondRegion first, then this view for
        /// AdContent through CurrentView.
        /// </summary>
        public static object[] GetViews()
        {
            return new object[] {
                new RegionView<SecondLayout>("SecondRegion", "SecondLayout"),
                CurrentView()
            };
        }

        public static object CurrentView()
        {
            return new RegionView<AdView>("AdContent", "AdView");
        }

        public void GetLocalImages()
        {
            var folder = PathHelper.AdFolder;
        }

    }
}
