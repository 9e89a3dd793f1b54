/*
 * Scrolls a ScrollViewer so that a given element's top edge aligns with the top of the viewport.
 */
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.Interface
{
	public class ScrollViewerHelper
	{
		/// <summary>
		/// 滚动跳转位置
		/// </summary>
		/// <param name="scrollViewer">滚动视图</param>
		/// <param name="TargetObject">需跳转滚动元素</param>
		public static void GotoPositon(ScrollViewer scrollViewer, FrameworkElement TargetObject)
		{
			if (TargetObject != null)
			{
				// Adding the current offset to the element's position relative to the viewer gives
				// its position in the content: with offset 200 and the element 50 below the
				// viewport top, the view scrolls to 250.
				double currentY = scrollViewer.VerticalOffset;
				Point currentOffset = new Point(0, currentY);
				//源到目标坐标转换
				Point targetOffset = TargetObject.TransformToVisual(scrollViewer).Transform(currentOffset);
				scrollViewer.ScrollToVerticalOffset(targetOffset.Y);
			}
		}
	}
}
