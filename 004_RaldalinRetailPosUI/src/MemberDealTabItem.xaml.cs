/*
 * Shows one sale order as a row, with the given order as the DataContext for the XAML bindings.
 */
using System.Windows.Controls;
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 会员详情·交易记录的一行
    /// </summary>
    public partial class MemberDealTabItem : UserControl
    {
        public MemberDealTabItem(SaleOrderInfoModel item)
        {
            InitializeComponent();
            DataContext = item;
        }
    }
}
