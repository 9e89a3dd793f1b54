/*
 * Lets the cashier go on without a shopping guide: Enter clears the cart's current guide, raises
 * the sales-updated notice and opens PayNullView.
 */
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// NoSalesItem.xaml 的交互逻辑
    /// </summary>
    public partial class NoSalesItem : UserControl
    {
        public NoSalesItem()
        {
            this.InitializeComponent();
        }
        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            //当前导购
            Api.ShoppingCartService.CurrentGuideInfo = null;

            // Raised after the guide is cleared, so listeners that read CurrentGuideInfo see null.
            ErpEventCenter.SetCurrentSalesUpdated();
            NavService.NavigateToPage<PayNullView>();
        }
    }
}
