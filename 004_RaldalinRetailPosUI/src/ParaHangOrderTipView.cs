/*
 * Settings page that turns the hang-order memo option on or off. On load the checkbox mirrors
 * Api.OrderService.CanHangOrderMemo. Submit writes the checkbox back to that property, asks the
 * service to save, and shows a success or caution message depending on the result. Back, and Esc
 * while the page is loaded, return to ShopView.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using Raldalin.RetailPos.Style;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    public partial class ParaHangOrderTipView
    {
        /// <summary>
        /// Set by Loaded and Unloaded so that the Esc handler, which stays subscribed, acts only
        /// while this page is shown.
        /// </summary>
        bool IsAlive { get; set; }
        public ParametersResponseModel Parameters { get; set; } = new ParametersResponseModel();

        public ParaHangOrderTipView()
        {
            InitializeComponent();

            Loaded += (s, e)=>{
                IsAlive = true;
                // The checkbox is reread from the service on every load.
                CbOpen.IsChecked = Api.OrderService.CanHangOrderMemo;
            };

            Unloaded += (s, e)=>{
                IsAlive = false;
            };
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Back_Click(null, null);
            };
        }

        private void Submit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //保存设置
                Api.OrderService.CanHangOrderMemo = CbOpen.IsChecked == true;
                
                // The property is set before the save runs, so after a failed save the service
                // still holds the new value.
                if (Api.OrderService.SaveOrderMemoInfo())
                {
                    MessageCenter.ShowSucceedMessage("保存成功");
                }
                else
                {
                    MessageCenter.ShowCautionMessage("保存失败");
                }
            }
            catch (Exception ex)
            {
                MessageCenter.ShowSucceedMessage(ex.Message);
            }
        }

        private void Back_Click(object sender, RoutedEventArgs e)
        {
            Api.NavService.NavigateToPage<ShopView>(true);
        }

        public static object[] GetViews()
        {
            return new object[] { new RegionView<MainLayout>("LayoutRegion", "MainLayout"), new RegionView<HeadBar>("HeaderRegion", "Header"), new RegionView<NavigationBar>("NavigationRegion", "Navigation"), CurrentView() };
        }

        public static object CurrentView()
        {
            return new RegionView<ParaHangOrderTipView>("MainContent", "ParaHangOrderTipView");
        }

    }//class_end
}
