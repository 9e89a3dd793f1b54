/*
 * Builds region views for the pay area: GetViews returns a BlankLayout entry for "PayRegion" and a
 * PayNullView entry for "BlankContent". The second entry is named after the type of whichever
 * method calls CurrentView.
 */
using System.Diagnostics;
using System.Reflection;
using System.Windows.Controls;
using Raldalin.RetailPos.Interface;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// PayNullView.xaml 的交互逻辑
    /// </summary>
    public partial class PayNullView : UserControl
    {
        public PayNullView()
        {
            InitializeComponent();
        }

        public static object[] GetViews()
        {
            return new object[] { new RegionView<BlankLayout>("PayRegion", "BlankLayout"), CurrentView() };
        }

        public static object CurrentView()
        {
            // Frame 1 is the method that called CurrentView. When GetViews calls it, that method's
            // reflected type is PayNullView, so the name becomes "PayNullView".
            MethodBase methodBase = new StackTrace().GetFrame(1).GetMethod();
            return new RegionView<PayNullView>("BlankContent", methodBase.ReflectedType.Name);
        }
    }
}
