/*
 * Success screen for a storage check-in. GetViews supplies a PayLayout for the PayRegion plus this
 * control for the PayContent region, and the Finish button navigates to PayNullView.
 */
using System.Windows;
using System.Windows.Controls;

using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System.Diagnostics;


namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// StorageCheckInSucceedView.xaml 的交互逻辑
    /// </summary>
    public partial class StorageCheckInSucceedView : UserControl
    {
        public StorageCheckInSucceedView()
        {
            InitializeComponent();

        }

        public static object[] GetViews()
        {
            return new object[]
            {
                new RegionView<PayLayout>("PayRegion", "PayLayout"),
                StorageCheckInSucceedView.CurrentView()
            };
        }
        public static object CurrentView()
        {
            StackTrace t = new StackTrace();
            // Frame 1 is the method that called CurrentView, and its reflected type's name labels
            // the region view. When GetViews makes the call, that name is
            // StorageCheckInSucceedView.
            var m = t.GetFrame(1).GetMethod();
            return new RegionView<StorageCheckInSucceedView>("PayContent", m.ReflectedType.Name);
        }

        private void Finish_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<PayNullView>(true, null);
        }





    }
}
