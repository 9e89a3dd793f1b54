/*
 * Shows the hotkey settings page. On load it copies the key list from Api.HotkeyService onto the
 * HotkeyItem controls inside StackCash, in order. GetViews supplies the layout, header, navigation
 * and this view for region navigation. The back button and the shared Esc event both return to
 * ShopView, and Esc does so only while this view is loaded.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// ParaHotkeyView.xaml 的交互逻辑
    /// </summary>
    public partial class ParaHotkeyView : UserControl
    {
        public ParaHotkeyView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                GetData();
                IsAlive = true;
            };
            Unloaded += (s, e) =>
            {
                IsAlive = false;
            };
            // The handler stays subscribed after the view unloads, so IsAlive keeps an off-screen
            // instance from navigating when Esc is pressed.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Back_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        public static object[] GetViews()
        {
            return new object[]
            {
                new RegionView<MainLayout>("LayoutRegion", "MainLayout"),
                new RegionView<HeadBar>("HeaderRegion", "Header"),
                new RegionView<NavigationBar>("NavigationRegion", "Navigation"),
                CurrentView()
            };
        }

        public static object CurrentView()
        {
            // Frame 1 is the caller, so when this is called from GetViews the region name becomes
            // ParaHotkeyView.
            var method = new StackTrace().GetFrame(1).GetMethod();
            return new RegionView<ParaHotkeyView>("MainContent", method.ReflectedType.Name);
        }



        private void Detail_Click(object sender, EventArgs e)
        {
           
            
        }

        private void Submit_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<ShopView>();
        }

        private void Back_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<ShopView>();
        }

        private void GetData()
        {

            var keys=Api.HotkeyService.Keys;
            var index = 0;
            // Every child must be a HotkeyItem for the foreach cast to succeed. The nth child
            // takes keys[n], so the key list needs at least as many entries as there are items.
            foreach(HotkeyItem item in StackCash.Children)
            {
                item.HotKey = keys[index];
                index++;
            }
        }
    }
}
