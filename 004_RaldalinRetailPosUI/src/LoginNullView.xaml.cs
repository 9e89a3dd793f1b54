/*
 * Supplies the region views for the login screen. GetViews pairs the login layout with an empty
 * content view built by CurrentView.
 */
using System.Diagnostics;
using System.Reflection;
using System.Windows.Controls;
using Raldalin.RetailPos.Interface;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// LoginNullView.xaml 的交互逻辑
    /// </summary>
	public partial class LoginNullView : UserControl
    {
        public LoginNullView()
        {
            this.InitializeComponent();
        }
        public static object[] GetViews()
        {
            return new object[]
            {
                new RegionView<LoginLayout>(Regions.LoginRegion,"LoginLayout"),
                CurrentView()
            };
        }

        public static object CurrentView()
        {
            StackTrace trace = new StackTrace();
            // Frame 1 is the caller of CurrentView, so the view's name becomes the name of the
            // calling method's reflected class, for example LoginNullView when called from
            // GetViews.
            StackFrame frame = trace.GetFrame(1);
            MethodBase method = frame.GetMethod();
            return new RegionView<LoginNullView>(Regions.LoginContent,method.ReflectedType.Name);
        }
    }
}
