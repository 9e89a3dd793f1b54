/*
 * Holds the payment id and sale type of a refund in the pay area, and on close routes back to the
 * order list in refund mode. Set should be called before Close_Click, since the sale type picks
 * the order menu.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.RetailPos.Style;
using System;
using System.Windows;
using System.Windows.Controls;
using Toast = Raldalin.RetailPos.Style.Toast;
using ToastPosition = Raldalin.RetailPos.Style.ToastPosition;


namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// RefundingView
    /// </summary>
    public partial class RefundingView : UserControl
    {
        /// <summary>
        /// Stays 0 until Set is called.
        /// </summary>
        public long PayMentId = 0;
        public EOrderSaleType SaleType;

        public RefundingView()
        {
            InitializeComponent();
            
        }

        public void Set(long Id, EOrderSaleType saleType)
        {
            PayMentId = Id;
            SaleType = saleType;
        }

        public static object[] GetViews()
        {
            Object[] objs = {
                new RegionView<PayLayout>("PayRegion", "PayLayout"),
                CurrentView()
            };
            return objs;
        }

        public static object CurrentView()
        {
            return new RegionView<RefundingView>("PayContent", "RefundingView");//当前选项
        }

        private void Close_Click(object sender, EventArgs e)
        {
            // Clearing the pay region first, then opening OrderView, leaves the main area on the
            // order list.
            NavService.NavigateToPage<PayNullView>();
            var view = NavService.NavigateToPage<OrderView>();
            view.OrderType = EOrderType.Refund;
            // Retail maps to menu 2; any other sale type, including the default value when Set was
            // never called, maps to 4.
            view.MenuType = SaleType == EOrderSaleType.Retail ? 2 : 4;
        }


        private  void Check_Click(object sender, RoutedEventArgs e)
        {  
        }
    }
}
