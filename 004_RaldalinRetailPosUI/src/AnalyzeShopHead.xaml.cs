/*
 * Code-behind for a header user control that only loads its XAML markup and holds no state or
 * logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// AnalyzeShopHead.xaml 的交互逻辑
    /// </summary>
    public partial class AnalyzeShopHead : UserControl
    {
        #region 构造
        public AnalyzeShopHead()
        {
            InitializeComponent();
        }
        #endregion
    }
}
