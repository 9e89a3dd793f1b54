/*
 * Code-behind for the audit contents header; construction only loads the XAML layout and keeps no
 * state.
 */
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// SortAuditContentHead.xaml 的交互逻辑
    /// </summary>
    public partial class SortAuditContentHead : UserControl
    {
        public SortAuditContentHead()
        {
            InitializeComponent();
        }
    }
}
