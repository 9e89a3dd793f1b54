/*
 * Shows one confirmed stock-in receipt by binding the given row as its DataContext; it has no
 * behaviour of its own.
 */
using System.Windows.Controls;
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 已确定的入库单一行
    /// </summary>
    public partial class StorageInTabItem : UserControl
    {
        public StorageInTabItem(GetStockPagerListResponseModel info)
        {
            InitializeComponent();
            DataContext = info;
        }
    }
}
