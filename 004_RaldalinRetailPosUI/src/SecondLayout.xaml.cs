/*
 * Loads its XAML layout and has no other logic. The base type is qualified to avoid a clash with
 * the Windows Forms UserControl.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media.Animation;


using Raldalin.RetailPos.Interface;

namespace Raldalin.RetailPos.UI
{
  /// <summary>
  /// SecondLayout.xaml 的交互逻辑
  /// </summary>
  public partial class SecondLayout : System.Windows.Controls.UserControl
  {
    public SecondLayout()
    {
      InitializeComponent();
    }
  }
}
