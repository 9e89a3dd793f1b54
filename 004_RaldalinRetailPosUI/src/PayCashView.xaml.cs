/*
 * Cash payment content view, shown in the pay content region beneath the pay layout. Close and
 * Cancel both return to PayView, while Enter records completion and then opens PaySucceedView.
 */
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// PayCashView.xaml 的交互逻辑
    /// </summary>
    public partial class PayCashView : UserControl
    {
        public PayCashView()
        {
            this.InitializeComponent();
        }
        public static object[] GetViews()
        {
            return new object[]{
                new RegionView<PayLayout>(Regions.PayRegion, "PayLayout"), 
                CurrentView() };
        }

        public static object CurrentView()
        {
            return new RegionView<PayCashView>(Regions.PayContent, "PayCashView");
        }

        private void Close_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<PayView>(true);
        }

        private void Enter_Click(object sender, EventArgs e)
        {
            // Completion is set before navigating, so it is already recorded when the success page
            // is requested.
            ErpEventCenter.SetPayCompleted(true);
            NavService.NavigateToPage<PaySucceedView>(true);
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            // Close_Click ignores both of its arguments, so passing nulls is enough.
            Close_Click(null, null);
        }
    }
}
