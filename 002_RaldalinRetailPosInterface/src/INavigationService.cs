/*
 * Navigation for the WPF shell: opens pages made of view arrays, returns views by type or region,
 * tests whether a view is showing, goes back with an optional callback, and tracks the current and
 * previous layer.
 */
using Raldalin.RetailPos.Common.Enums;
using System;
using System.Windows;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 导航服务
    /// </summary>
    public interface INavigationService
    {
        TView GetView<TView>(RegionView<TView> viewInfo) where TView : FrameworkElement;
        /// <summary>
        /// This overload also takes EnableBack and a callback; the shorter one below takes only
        /// views and optional view data.
        /// </summary>
        object NavigateToPage(bool EnableBack, object[] views, dynamic viewData, Action callback);
        object NavigateToPage(object[] views, dynamic currentViewData = null);
        void Back(bool isBackToMainPage = false, bool isMenuBack = false);
        TPage NavigateToPage<TPage>(bool EnableBack = true, Action callback = null) where TPage : FrameworkElement;
        TView GetView<TView>() where TView : FrameworkElement;
        object[] GetPage<TPage>() where TPage : FrameworkElement;
        dynamic GetPageCurrentView<TPage>() where TPage : FrameworkElement;
        bool ViewIsActive<TView>() where TView : FrameworkElement;
        bool ViewIsActive<TView>(RegionView<TView> viewInfo) where TView : FrameworkElement;
        void SetBackCallback<TView>(Action callback) where TView : FrameworkElement;
        Layers CurrentLayer { get; set; }
        Layers PreviousLayer { get; set; }
    }
}
