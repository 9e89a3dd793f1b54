using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// KeyboardLayout.xaml 的交互逻辑
    /// </summary>
    public partial class KeyboardLayout : UserControl
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public KeyboardLayout()
        {
            // Loads the markup-defined content; without this call the panel stays empty.
            this.InitializeComponent();
        }
    }
}
