/*
 * Shows one pending stock-in receipt. Its button sends an audit pass for that receipt's Id.
 */
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 待确定的入库单一行：确认入库 passes its audit, which puts its goods into stock.
    /// </summary>
    public partial class StorageUnInTabItem : UserControl
    {
        /// <summary>
        /// Kept so the click handler can send this receipt's Id.
        /// </summary>
        private readonly GetStockPagerListResponseModel info;

        public StorageUnInTabItem(GetStockPagerListResponseModel info)
        {
            InitializeComponent();
            this.info = info;
            DataContext = info;
        }

        private void CheckIn_Click(object sender, RoutedEventArgs e)
        {
            var result = Api.StorageService.StockInAudit(new StockInAuditRequestModel { Id = info.Id, AuditState = EAuditState.AuditPass });
            // On failure the row stays in its list, so the confirm can be tried again.
            if (!result.Successed)
            {
                MessageCenter.ShowCautionMessage(result.Message);
                return;
            }
            // The receipt is no longer pending.
            (Parent as Panel)?.Children.Remove(this);
            // The row is removed before the success page opens. The as-cast skips removal when the
            // parent is not a Panel.
            NavService.NavigateToPage<StorageCheckInSucceedView>();
        }
    }
}
