/*
 * Provides a content view with no keyboard: each time it loads it turns the shared keyboard flag
 * off, and GetViews pairs the keyboard layout region with this view's own region entry.
 */
using Raldalin.RetailPos.Interface;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// KeyboardNullView.xaml 的交互逻辑
    /// </summary>
    public partial class KeyboardNullView : UserControl
    {
        public KeyboardNullView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                // Runs on every Loaded event rather than once in the constructor, so the flag is
                // cleared whenever this view is shown again.
                KeyEventCenter.IsKeyboardOn = false;
            };

        }

        /// <summary>
        /// GetViews
        /// </summary>
        public static object[] GetViews()
        {
            return new object[]{
                new RegionView<KeyboardLayout>("KeyboardRegion","KeyboardLayout"),
                CurrentView()
            };
        }

        /// <summary>
        /// 得到当前View
        /// </summary>
        public static object CurrentView()
        {
            // Frame 1 is the calling method, so when called from GetViews the view name becomes
            // "KeyboardNullView".
            System.Diagnostics.StackFrame stackFrame = new System.Diagnostics.StackTrace().GetFrame(1);
            System.Reflection.MethodBase methodBase = stackFrame.GetMethod();
            return new RegionView<KeyboardNullView>("KeyboardContent", methodBase.ReflectedType.Name);
        }
    }
}
