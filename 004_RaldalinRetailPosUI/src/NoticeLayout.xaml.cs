/*
 * A notice layout that loads its XAML in the constructor. A left mouse click on its user element
 * navigates to the NoticeNullView page.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media.Animation;


using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;

namespace Raldalin.RetailPos.UI
{
  /// <summary>
  /// NoticeLayout.xaml 的交互逻辑
  /// </summary>
  public partial class NoticeLayout : System.Windows.Controls.UserControl
  {
    public NoticeLayout()
    {
      InitializeComponent();
    }
    private void User_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      // NavService is reached through the static import of Api.
      NavService.NavigateToPage<NoticeNullView>(true, null);
    }
  }
}
