/*
 * Provides extension helpers for WPF windows and tree views. InFullScreen places and sizes a
 * window over a chosen monitor's working area. It converts the pixel values from Windows Forms'
 * Screen into WPF device-independent units using a scale factor taken from the primary screen.
 * ClearSelection deselects the current TreeView item by finding its TreeViewItem through
 * ContainerFromItem. ContainerFromItem checks the top level first, then walks the generated
 * containers depth-first.
 */
using System.Windows;
using System.Windows.Controls;
using WinForm = System.Windows.Forms;

namespace Raldalin.RetailPos.Common.Extensions
{
    /// <summary>
    /// 窗口拓展方法（全屏、取消焦点）
    /// </summary>
    public static class WindowExtensions
    {
        /// <summary>
        /// 窗口全屏显示
        /// </summary>
        /// <param name="window">窗口</param>
        /// <param name="screen">屏幕</param>
        public static void InFullScreen(this Window window, WinForm.Screen screen)
        {
            //获取窗口缩放比
            double dpi = System.Math.Max(WinForm.Screen.PrimaryScreen.WorkingArea.Width / SystemParameters.PrimaryScreenWidth,
                WinForm.Screen.PrimaryScreen.WorkingArea.Height / SystemParameters.PrimaryScreenHeight);

            //设置窗口位置及大小
            window.Left = screen.WorkingArea.Left / dpi;
            // The scale is the larger of the width and height ratios because a taskbar shrinks the
            // working area along one axis only, which lowers that axis's ratio. For example, at
            // 150% on 1920×1080 with a bottom taskbar, 1920/1280 = 1.5 beats 1040/720 ≈ 1.44.
            window.Top = screen.WorkingArea.Top / dpi;
            window.Width = screen.WorkingArea.Width / dpi;
            window.Height = screen.WorkingArea.Height / dpi;
        }

        /// <summary>
        /// 清除TreeView选中项(取消TreeView焦点)
        /// </summary>
        /// <param name="input">树控件</param>
        public static void ClearSelection(this TreeView input)
        {
            var selected = input.SelectedItem;
            if (selected == null) return;
            var item = ContainerFromItem(input, selected);
            // The container is null when the item's branch has no generated containers, such as
            // under a collapsed parent. In that case the selection is left unchanged.
            if (item == null) return;
            item.IsSelected = false;
        }

        /// <summary>
        /// 获取 TreeView 中指定项的容器
        /// </summary>
        /// <param name="treeView"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public static TreeViewItem ContainerFromItem(this TreeView treeView, object item)
        {
            var containerThatWeHopeIsTheRightOne = (TreeViewItem)treeView.ItemContainerGenerator.ContainerFromItem(item);
            if (containerThatWeHopeIsTheRightOne != null)
                return containerThatWeHopeIsTheRightOne;

            //如果containerThatWeHopeIsTheRightOne为空，则表示项不在控件的顶层，需要递归搜索整个树才能查找到该项。 
            return ContainerFromItem(treeView.ItemContainerGenerator, treeView.Items, item);
        }

        /// <summary>
        /// Searches depth-first: for each child container it asks that child for the item directly,
        /// then recurses into it. The first sibling without a generated container ends the search
        /// of that level with null, even when a later sibling holds the item.
        /// </summary>
        private static TreeViewItem ContainerFromItem(ItemContainerGenerator parentItemContainerGenerator, ItemCollection itemCollection, object item)
        {
            foreach (var subItem in itemCollection)
            {
                var subContainer = (TreeViewItem)parentItemContainerGenerator.ContainerFromItem(subItem);
                //当子容器为空时表示整个树还未完全展开，直接返回，不需要在搜索该容器了 
                if (subContainer == null)
                    return null;
                //检测子容器是不是我们要查找的容器
                var containerThatWeHopeIsTheRightOne = (TreeViewItem)subContainer.ItemContainerGenerator.ContainerFromItem(item);
                //如果返回不为空表示已找到，否则继续查找 
                if (containerThatWeHopeIsTheRightOne != null)
                    return containerThatWeHopeIsTheRightOne;
                //继续递归查找 
                var recursionResult = ContainerFromItem(subContainer.ItemContainerGenerator, subContainer.Items, item);
                if (recursionResult != null)
                    return recursionResult;
            }
            //如果执行到这里，表示没有找到 
            return null;
        }
    }
}
