/*
 * Only loads its XAML layout; the control has no properties or handlers of its own.
 */
using System.Windows.Controls;
namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// MemberHead.xaml 的交互逻辑
    /// </summary>
    public partial class MemberHead : UserControl
    {
        public MemberHead()
        {
            InitializeComponent();
        }
    }
}
