/*
 * Hosts the keyboard content and sets KeyEventCenter.IsKeyboardOn once loaded. GetViews pairs the
 * KeyboardLayout region with this content for region navigation.
 */
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// KeyboardView.xaml 的交互逻辑
    /// </summary>
    public partial class KeyboardView : UserControl
    {
        public KeyboardView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                KeyEventCenter.IsKeyboardOn = true;
            };
        }
        public static object[] GetViews()
        {
            return new object[] {
                new RegionView<KeyboardLayout>( "KeyboardRegion","KeyboardLayout"),
                CurrentView()
            };
        }
        public static object CurrentView()
        {
            // Frame 1 is the caller, so the view name is the calling method's class. When reached
            // through GetViews, that name is KeyboardView.
            MethodBase method = new StackTrace().GetFrame(1).GetMethod();
            return new RegionView<KeyboardView>("KeyboardContent", method.ReflectedType.Name);
        }
    }

}
