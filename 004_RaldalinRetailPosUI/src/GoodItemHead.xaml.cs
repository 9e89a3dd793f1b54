/*
 * Header row of the goods list, with no behaviour beyond its XAML layout.
 */
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 商品列表表头，CbSelectAll 全选
    /// </summary>
    public partial class GoodItemHead : UserControl
    {
        public GoodItemHead()
        {
            InitializeComponent();
        }
    }
}
