/*
 * Two code-behind classes for goods-information screens, each with an empty back handler and the
 * same pair of static methods that describe where the screen is placed. GetViews returns four
 * region entries: the main layout, the header and the navigation bar, plus the screen's own
 * content entry from CurrentView, which always targets the MainContent region.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    public partial class GoodMultiInfoView : UserControl
    {
        public GoodMultiInfoView()
        {
            InitializeComponent();
        }

        private void Back_Click(object sender, RoutedEventArgs e)
        {
        }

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
            // Frame 0 is CurrentView itself, so frame 1 is its caller; when GetViews makes the
            // call, the view name becomes that caller's class name, e.g. GoodInfoView.
            var methodInfo = new StackTrace().GetFrame(1).GetMethod();
            return new RegionView<GoodMultiInfoView>("MainContent", methodInfo.ReflectedType.Name);
        }
    }

    /// <summary>
    /// GoodInfoView.xaml 的交互逻辑
    /// </summary>
    public partial class GoodInfoView : UserControl
    {
        public GoodInfoView()
        {
            InitializeComponent();
        }

        private void Back_Click(object sender, RoutedEventArgs e)
        {
        }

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
            // Same lookup as in GoodMultiInfoView: a direct call from other code yields the
            // calling class's name instead of this one.
            var methodInfo = new StackTrace().GetFrame(1).GetMethod();
            return new RegionView<GoodInfoView>("MainContent", methodInfo.ReflectedType.Name);
        }
    }
}
