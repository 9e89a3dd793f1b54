/*
 * Only builds the pop-up's header from its XAML; there is no logic in this code-behind.
 */
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 弹窗顶栏（会员支付弹窗的页头）
    /// </summary>
    public partial class SubHeadBar : UserControl
    {
        public SubHeadBar()
        {
            InitializeComponent();
        }
    }
}
