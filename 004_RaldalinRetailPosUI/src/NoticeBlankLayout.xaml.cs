/*
 * Loads its XAML layout and has no other code-behind logic. The base type is fully qualified
 * because Windows Forms is also imported.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media.Animation;


using Raldalin.RetailPos.Interface;

namespace Raldalin.RetailPos.UI
{
  /// <summary>
  /// NoticeBlankLayout.xaml 的交互逻辑
  /// </summary>
  public partial class NoticeBlankLayout : System.Windows.Controls.UserControl
  {
    public NoticeBlankLayout()
    {
      InitializeComponent();
    }
  }
}
