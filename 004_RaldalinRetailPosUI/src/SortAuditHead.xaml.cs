/*
 * Code-behind for the audit list header; its constructor only loads the XAML.
 */
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// SortAuditHead.xaml 的交互逻辑
    /// </summary>
    public partial class SortAuditHead : UserControl
    {
        public SortAuditHead()
        {
            InitializeComponent();
        }
    }
}
