/*
 * An empty layout with no behaviour beyond loading its XAML.
 */
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 空白弹出层：关闭弹出页时显示
    /// </summary>
    public partial class BlankLayout : UserControl
    {
        public BlankLayout()
        {
            InitializeComponent();
        }
    }
}
