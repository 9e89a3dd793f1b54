/*
 * Supplies the views for the notice area: a blank layout in "NoticeRegion" and this view in
 * "NoticeBlankContent", named after the type of whichever method calls CurrentView.
 */
using Raldalin.RetailPos.Interface;
using System.Diagnostics;
using System.Reflection;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// NoticeNullView.xaml 的交互逻辑
    /// </summary>
    public partial class NoticeNullView
    {
        public NoticeNullView()
        {
            InitializeComponent();
        }

        public static object[] GetViews()
        {
            return new object[]
            {
                new RegionView<NoticeBlankLayout>("NoticeRegion", "NoticeBlankLayout"),
                CurrentView()
            };
        }

        public static object CurrentView()
        {

            // Skipping one frame steps past CurrentView itself, so frame 0 is its caller; called
            // from GetViews, the name comes out as "NoticeNullView".
            var trace = new StackTrace(1, false).GetFrame(0);
            MethodBase currentMethod = trace.GetMethod();

            return new RegionView<NoticeNullView>("NoticeBlankContent", currentMethod.ReflectedType.Name);
        }

    }
}
