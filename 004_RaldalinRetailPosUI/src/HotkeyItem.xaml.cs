/*
 * A hotkey-capture control. Clicking its text box focuses and selects the text and shows a clear
 * button. Releasing a key stores that key in HotKey and hides the button, and clearing resets
 * HotKey.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

using Raldalin.RetailPos.Interface;

namespace Raldalin.RetailPos.UI
{
  /// <summary>
  /// HotkeyItem.xaml 的交互逻辑
  /// </summary>
  public partial class HotkeyItem : UserControl
  {
    public string Title {
      get { return (string)GetValue(TitleProperty); }
      set { SetValue(TitleProperty, value); }
    }
    /// <summary>
    /// Title shows the literal text "Title" until a value is set.
    /// </summary>
    public static DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(HotkeyItem), new PropertyMetadata("Title"));

    public Key HotKey {
      get { return (Key)GetValue(HotKeyProperty); }
      set { SetValue(HotKeyProperty, value); }
    }
    public static DependencyProperty HotKeyProperty = DependencyProperty.Register("HotKey", typeof(Key), typeof(HotkeyItem), new PropertyMetadata(Key.None));

    public HotkeyItem()
    {
      InitializeComponent();
    }

    private void Tbx_KeyUp(object sender, KeyEventArgs e)
    {
      // KeyBoardHelper.GetRealKey turns the key event into the key that is stored. Once a key is
      // captured, the clear button hides again.
      HotKey = KeyBoardHelper.GetRealKey(e);
      BtnClear.Visibility = Visibility.Collapsed;
    }

    private void Tbx_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      Tbx.Focus();
      Tbx.SelectAll();
      BtnClear.Visibility = Visibility.Visible;
    }

    private void Clear_Click(object sender, RoutedEventArgs e)
    {
      // Key.None is the default HotKey value, so clearing returns the control to its uncaptured
      // state.
      this.HotKey = Key.None;
      BtnClear.Visibility = Visibility.Collapsed;
    }
  }
}
