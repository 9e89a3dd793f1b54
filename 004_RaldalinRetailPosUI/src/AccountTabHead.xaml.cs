/*
 * Code-behind for a user control that adds no logic beyond loading its markup-defined content.
 */
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// AccountTabHead.xaml 的交互逻辑
    /// </summary>
    public partial class AccountTabHead : UserControl
    {
        public AccountTabHead()
        {
            InitializeComponent();
        }
    }
}
