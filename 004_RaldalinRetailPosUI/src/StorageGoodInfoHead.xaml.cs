/*
 * User control whose code-behind does nothing beyond loading its XAML layout through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;


namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// StorageGoodInfoHead.xaml 的交互逻辑
    /// </summary>
    public partial class StorageGoodInfoHead : UserControl
    {
        public StorageGoodInfoHead()
        {
            InitializeComponent();
        }
    }
}
