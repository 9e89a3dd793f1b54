/*
 * A navigation page for sorting work: each button handler moves the shell to another view with
 * NavService.NavigateToPage, and Esc leads back to ShopView. On each load it calls
 * GoHelper.SetRefresh(true) and sets IsAlive, which the shared Esc handler checks so it acts only
 * while this page is loaded. GetViews places MainLayout, HeadBar and NavigationBar in their
 * regions and this page in MainContent.
 */
using System;
using System.Reflection;
using System.Diagnostics;

using System.Windows;
using System.Windows.Controls;

using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.RetailPos.UI.Control.Page;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Raldalin.RetailPos.UI
{
    public partial class SortView : UserControl
    {
        public SortView()
        {
            InitializeComponent();
            this.Loaded += (s, e) =>
            {
                GoHelper.SetRefresh(true);
                IsAlive = true;
            };
            this.Unloaded += (s, e) =>
            {
                IsAlive = false;
            };

            // The handler remains attached after unload, and IsAlive keeps Esc from navigating
            // away while this page is not shown.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive)
                    return;
                Back_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        #region  布局加载


        public static object[] GetViews()
        {
            return new object[]{
                             new RegionView<MainLayout>("LayoutRegion", "MainLayout"),
                             new RegionView<HeadBar>("HeaderRegion", "Header"),
                             new RegionView<NavigationBar>("NavigationRegion", "Navigation"),
                             CurrentView()};
        }
        public static object CurrentView()
        {
            // Frame 1 is the caller, so when called from GetViews the region view is named
            // SortView.
            MethodBase mb = new StackTrace().GetFrame(1).GetMethod();
            return new RegionView<SortView>("MainContent", mb.ReflectedType.Name);
        }

        #endregion

        private void Detail_Click(object sender, EventArgs e)
        {
         
        }

        private void Back_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<ShopView>(true);
        }

        private void New_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<SortAddView>(true);
        }

        private void Sorting_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<SortingView>(true);
        }
        private void SortingDifference_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<SortDifferenceConformView>(true);
        }
        private void Verify_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<SortAuditView>(true);
        }
        private void Detail_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<SortProfitView>(true);
        }
    }
}
