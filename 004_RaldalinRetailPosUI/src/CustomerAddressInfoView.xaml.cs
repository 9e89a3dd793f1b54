/*
 * Delivery-address editor shown in the PayContent region of the payment layout. SetContent fills
 * the receiver, phone and address from a sale order and passes its province, city and county to
 * the MyLocation picker. Changes made in the picker flow back through MyLocation_LocationUpdated.
 * Confirming packs the current values into an UpdateDeliveryAddressRequestModel for CallBack.
 * Confirm, cancel, close and Esc all navigate to PayNullView.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// CustomerAddressInfoView.xaml 的交互逻辑
    /// </summary>
    public partial class CustomerAddressInfoView : UserControl
    {
        /// <summary>
        /// True only between Loaded and Unloaded. The Esc handler checks it because
        /// KeyEventCenter.EscPressed is raised whether or not this view is on screen.
        /// </summary>
        private bool IsAlive { get; set; }

        public static DependencyProperty DelieverProperty = DependencyProperty.Register("Deliever", typeof(string), typeof(CustomerAddressInfoView), new PropertyMetadata(""));

        public string Deliever
        {
            get { return (string)GetValue(DelieverProperty); }
            set { SetValue(DelieverProperty, value); }
        }

        public static DependencyProperty TelProperty = DependencyProperty.Register("Tel", typeof(string), typeof(CustomerAddressInfoView), new PropertyMetadata(""));

        public string Tel
        {
            get { return (string)GetValue(TelProperty); }
            set { SetValue(TelProperty, value); }
        }

        public static DependencyProperty AddressProperty = DependencyProperty.Register("Address", typeof(string), typeof(CustomerAddressInfoView), new PropertyMetadata(""));

        public string Address
        {
            get { return (string)GetValue(AddressProperty); }
            set { SetValue(AddressProperty, value); }
        }

        public string Provice { get; set; }
        public string City { get; set; }
        public string County { get; set; }

        /// <summary>
        /// Set by the caller before the view is shown; Enter_Click skips it when it is null.
        /// </summary>
        internal Action<UpdateDeliveryAddressRequestModel> CallBack;

        public CustomerAddressInfoView()
        {
            InitializeComponent();
            this.Loaded += (s, e) => IsAlive = true;
            this.Unloaded += (s, e) => IsAlive = false;
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                this.Cancel_Click(null,null);
            };
        }

        /// <summary>
        /// Pairs the PayLayout view for the PayRegion with this view for the PayContent region.
        /// </summary>
        public static object[] GetViews()
        {
            return new object[] {
                    new RegionView<PayLayout>("PayRegion","PayLayout"),
                    CurrentView()
                };
        }

        public static object CurrentView()
        {
            var mtd = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod();
            return new RegionView<CustomerAddressInfoView>("PayContent", "CustomerAddressInfoView");
        }

        /// <summary>
        /// Expects saleOrder.Delivery to be non-null. Location is the plain concatenation of the
        /// three names, so province A, city B and county C show as ABC, with no separator.
        /// </summary>
        public void SetContent(SaleOrderInfoModel saleOrder)
        {
            var orderDelivery = saleOrder.Delivery;

            Deliever = orderDelivery.Receiveer;
            Tel = orderDelivery.ReceiveMobile;
            Provice = orderDelivery.ProvinceName;
            City = orderDelivery.CityName;
            County = orderDelivery.CountyName;
            MyLocation.Provice = orderDelivery.ProvinceName;
            MyLocation.City = orderDelivery.CityName;
            MyLocation.County = orderDelivery.CountyName;
            MyLocation.Location = orderDelivery.ProvinceName + orderDelivery.CityName + orderDelivery.CountyName;
            Address = orderDelivery.Address;
        }

        /// <summary>
        /// Clears only the bound text fields; Provice, City, County and MyLocation keep their
        /// values.
        /// </summary>
        public void ResetContent()
        {
            Deliever = "";
            Tel = "";
            Address = "";
        }

        private void Close_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<PayNullView>();
        }

        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            // The request is built from this view's own fields, so a location picked in MyLocation
            // is included only after LocationUpdated has copied it here.
            var param = new UpdateDeliveryAddressRequestModel()
            {
                Address = this.Address,
                Receiveer = this.Deliever,
                ReceiveMobile = this.Tel,
                ProvinceName = this.Provice,
                CityName = this.City,
                CountyName = this.County,

            };

            CallBack?.Invoke(param);
            NavService.NavigateToPage<PayNullView>();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<PayNullView>();
        }

        private void MyLocation_LocationUpdated(object sender, EventArgs e)
        {
            Provice = MyLocation.Provice;
            City = MyLocation.City;
            County = MyLocation.County;
        }
    }
}
