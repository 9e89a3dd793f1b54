/*
 * Switches the order service's CanMiniOrderTip flag with a checkbox and starts or stops MqHelper's
 * queue and timer to match. The checkbox is refreshed from the flag on every load. Submit writes
 * the flag, persists it with SaveOrderMemoInfo and touches MqHelper only when that save returns
 * true. Back and Esc, while the view is loaded, return to ShopView.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// ParaTipView
    /// </summary>
    public partial class ParaTipView : UserControl
    {
        public ParaTipView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
               IsAlive = true;
               CbOpen.IsChecked = Api.OrderService.CanMiniOrderTip;
            };
            Unloaded += (s, e) =>
            {
                IsAlive = false;
            };
            KeyEventCenter.EscPressed += (s, e) =>
            {
               if ( !IsAlive )return;
                Back_Click(null, null);
            };
        }
        private bool IsAlive { get; set; }
        public ParametersResponseModel Parameters { get; set; } = new ParametersResponseModel();

        private void Submit_Click(object sender, RoutedEventArgs e)
        {
                       
            try
            {
                // The flag is set before saving, so it keeps the new value in memory even when
                // SaveOrderMemoInfo returns false.
                Api.OrderService.CanMiniOrderTip = CbOpen.IsChecked == true ? true : false;
                if (Api.OrderService.SaveOrderMemoInfo())
                {
                    // An unset (null) IsChecked counts as off and takes the stop branch.
                    if (CbOpen.IsChecked== true)
                    {
                        MqHelper.Initialization();
                        MqHelper.StartTimer();
                    }
                    else
                    {
                        // Turning the option off unbinds the queue and stops the timer that
                        // Initialization and StartTimer set up.
                        MqHelper.QueueUnind();
                        MqHelper.StopTimer();
                    }                        
                    MessageCenter.ShowSucceedMessage("保存成功");
                }
                else
                {
                    MessageCenter.ShowCautionMessage("保存失败");
                }

            }
            catch (Exception ex)
            {
                // Any exception from the save or the MqHelper calls ends here and its message is
                // shown to the user.
                MessageCenter.ShowSucceedMessage(ex.Message);

            }

        }
        /// <summary>
        /// 后退按钮
        /// </summary>
        private void Back_Click(object sender, RoutedEventArgs e)
        {
            Api.NavService.NavigateToPage<ShopView>();
        }

        public static object[] GetViews()

        {
            Object[] objs = {
                new RegionView<MainLayout>("LayoutRegion", "MainLayout"),
                new RegionView<HeadBar>("HeaderRegion", "Header"),
                new RegionView<NavigationBar>("NavigationRegion","Navigation"),
                CurrentView()
            };

            return objs;
        }
        public static object CurrentView()
        {

            return new RegionView<ParaTipView>("MainContent", "ParaTipView");//当前选项
        }
    }
}
