/*
 * Drives screen navigation over Prism regions: each page type exposes static GetViews and
 * CurrentView members that return region-view descriptors. Each descriptor is resolved to a view
 * instance, either found in its region or created through the Autofac container, then activated,
 * and the navigation can be recorded on a back stack. Descriptors whose region does not exist yet
 * are queued in a static map and activated when the region manager reports that region being
 * added. Back pops the stack and re-navigates to the nearest earlier entry with more than two
 * descriptors, then runs the popped entry's callback on the UI dispatcher.
 */
using Autofac;
using log4net;
using Microsoft.CSharp.RuntimeBinder;
using Prism.Regions;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Enums;
using Raldalin.RetailPos.Common.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Security;
using System.Threading.Tasks;
using System.Windows;

namespace Raldalin.RetailPos.Interface
{
    public class NavigationService : INavigationService
    {
        private IRegionManager _regionManager;
        private IContainer _container;
        /// <summary>
        /// Back stack of navigations made with EnableBack set; the top is the page shown now, and
        /// Back needs an entry below it to return to.
        /// </summary>
        private Stack<HistoryItem> history = new Stack<HistoryItem>();
        /// <summary>
        /// Pairs of a page's CurrentView descriptor and a callback, appended by SetBackCallback; it
        /// is a list, so the same page can appear more than once.
        /// </summary>
        public  List<KeyValuePair<object, Action>> BackCallbacks = new List<KeyValuePair<object, Action>>();
        public NavigationService(IRegionManager regionManager, IContainer container)
        {
            this._container = container;
            this._regionManager = regionManager;
            // Subscribing here lets descriptors queued while their region was missing be activated
            // once that region is registered.
            _regionManager.Regions.CollectionChanged += Regions_CollectionChanged;
        }

        /// <summary>
        /// Static, so queued descriptors are shared by every NavigationService instance; keyed by
        /// region name, each list holds descriptors added by NavigateToPage when GetView returned
        /// null.
        /// </summary>
        static Dictionary<string, List<object>> lazyViews = new Dictionary<string, List<object>>();
        private void Regions_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only additions matter; removals or resets leave the queued descriptors as they are.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                //get new item  
                var newItems = e.NewItems.Cast<IRegion>().ToList();

                foreach (var item in newItems)
                {
                    if (lazyViews.ContainsKey(item.Name))
                    {
                        var queuedViews = lazyViews[item.Name];

                        if (queuedViews != null && queuedViews.Count > 0)
                        {
                            // The dynamic loop variable lets GetView bind at run time to the
                            // generic overload, inferring TView from each descriptor's
                            // RegionView<TView> type.
                            foreach (dynamic viewInfo in queuedViews)
                            {

                                var view = GetView(viewInfo);

                                if (view != null)
                                {
                                    // Queued views are activated without first deactivating the
                                    // region's other active views, unlike NavigateToPage.
                                    _regionManager.Regions[viewInfo.RegionName].Activate(view);

                                }
                            }
                            queuedViews = null;
                        }

                    }
                }


            }
        }

        /// <summary>
        /// Looks up a view in the named region: first by ScreenUri as the view name, then the first
        /// view of type TView, and finally creates one from the container and adds it. Returns null
        /// when the region is not registered yet, which NavigateToPage treats as the cue to queue
        /// the descriptor.
        /// </summary>
        public TView GetView<TView>(RegionView<TView> viewInfo)
            where TView : FrameworkElement
        {
            if (_regionManager.Regions.ContainsRegionWithName(viewInfo.RegionName))
            {
                object view = null;

                if (!String.IsNullOrEmpty(viewInfo.ScreenUri))
                {
                    view = _regionManager.Regions[viewInfo.RegionName].GetView(viewInfo.ScreenUri);
                }

                if (view == null)
                {
                    view = (from o in this._regionManager.Regions[viewInfo.RegionName].Views where o is TView select o).FirstOrDefault();
                }
                if (view == null)
                {
                    // Resolve throws if TView is not registered in the container, and the
                    // exception reaches the navigating caller.
                    view = _container.Resolve<TView>();

                    if (!string.IsNullOrEmpty(viewInfo.ScreenUri))
                    {
                        // Adding under ScreenUri as the view name lets the name lookup above find
                        // this same instance next time, so the view is reused rather than
                        // recreated.
                        _regionManager.Regions[viewInfo.RegionName].Add(view, viewInfo.ScreenUri);
                    }
                    else
                    {
                        _regionManager.Regions[viewInfo.RegionName].Add(view);
                    }

                }

                return (TView)view;
            }
            return null;
        }

        /// <summary>
        /// Navigates, and when EnableBack is set pushes the descriptors, the returned view and the
        /// callback so Back can return here; null or empty descriptors return null without touching
        /// history.
        /// </summary>
        public object NavigateToPage(bool EnableBack,object[] views, dynamic viewData, Action callback)
        {
            if (views == null || views.Length == 0)
            {
                return null;
            }

            object currentView = NavigateToPage(views, viewData);

            if (EnableBack) {
                
                history.Push(new HistoryItem()
                {
                    ViewDatas = views,
                    CurrentView = currentView,
                    BackActionCallback = callback
                });
            }
            return currentView;
           
        }
        /// <summary>
        /// Shows every descriptor's view as the only active view in its region and returns the view
        /// whose ScreenUri matches currentViewData; the result is null when currentViewData is null
        /// or no descriptor matches.
        /// </summary>
        public object NavigateToPage(object[] views, dynamic currentViewData = null)
        {
            if (views == null || views.Length == 0)
            {
                return null;
            }
            object result = null;

            foreach (dynamic viewInfo in views)
            {
                var view = GetView(viewInfo);
                if (view != null)
                {
                    // The active views are copied first because deactivating changes the
                    // collection that would otherwise be enumerated.
                    foreach (var v in ((IEnumerable<object>)_regionManager.Regions[viewInfo.RegionName].ActiveViews).ToList())
                    {
                        _regionManager.Regions[viewInfo.RegionName].Deactivate(v);
                    }

                    _regionManager.Regions[viewInfo.RegionName].Activate(view);
                }
                else
                { 
                    //如果界面为空，view为null
                    if (!lazyViews.ContainsKey(viewInfo.RegionName))
                    {
                        lazyViews.Add(viewInfo.RegionName, new List<object>());
                    }

                    if (lazyViews[viewInfo.RegionName] == null)
                    {
                        lazyViews[viewInfo.RegionName] = new List<object>();
                    }

                    // Queues the descriptor so Regions_CollectionChanged can activate it once its
                    // region is added.
                    lazyViews[viewInfo.RegionName].Add(viewInfo);

                }

                // ScreenUri values are compared at run time; for a queued descriptor the result is
                // null, since no view exists yet.
                if (currentViewData != null && viewInfo.ScreenUri == currentViewData.ScreenUri)
                {
                    result = view;
                }
            }

            return result;

        }

        /// <summary>
        /// 回退
        /// </summary>
        /// <param name="isBackToMainPage"></param>
        /// <param name="isMenuBack"></param>
        public void Back(bool isBackToMainPage = false,bool isMenuBack = false)
        {
            if (history.Any()) {

                try
                {
                    List<HistoryItem> backDatas = new List<HistoryItem>();
                    // The top entry is the page being left; it is set aside so its callback can
                    // run after the navigation.
                    backDatas.Add(history.Pop());
                    HistoryItem previousScreen = null;

                    // With only one entry left, Peek throws InvalidOperationException, which the
                    // empty catch absorbs, so the call ends with the history emptied and no
                    // navigation.
                    previousScreen = history.Peek();

                    // Only entries with more than two descriptors are returned to: with stack
                    // A(3), B(2), C(3) and C on top, Back drops B, keeps C on top and recurses,
                    // then navigates to A, which stays on the stack as the current page.
                    if (previousScreen.ViewDatas.Count() > 2)
                    {
                        previousScreen.InvokeBack();
                        // Passing null as the current data means no view is picked out for a
                        // return value; the earlier entry's own callback has already run through
                        // InvokeBack.
                        NavigateToPage(previousScreen.ViewDatas, null);

                        // The popped entry's callback runs after Back returns, marshalled to the
                        // UI thread through the dispatcher.
                        Task.Factory.StartNew(() =>
                        {
                            foreach (var item in backDatas)
                            {
                                Application.Current.Dispatcher.Invoke(() =>
                                {
                                    item.BackActionCallback?.Invoke();
                                });

                            }

                        });

                    }
                    else
                    {
                        // Discards the short entry and puts the popped one back on top, so the
                        // recursive call pops it again and peeks one level deeper.
                        history.Pop();
                        history.Push(backDatas[0]);

                        Back(false, false);
                    }
                }
                catch(Exception)
                {
                   
                }
            }

        }
        /// <summary>
        /// 跳转界面
        /// </summary>
        /// <typeparam name="TPage"></typeparam>
        /// <param name="EnableBack"></param>
        public TPage NavigateToPage<TPage >(bool EnableBack = true, Action callback = null)
        where TPage : FrameworkElement

        {
            // Descriptors come from TPage's static GetViews and the view to return is picked by
            // its static CurrentView; the result is null if no descriptor matched or the matched
            // view is not a TPage.
            var currentView = NavigateToPage(EnableBack, GetPage<TPage>(), GetPageCurrentView<TPage>(),callback);

            if (currentView == null)
            {
                return null;
            }

            return currentView as TPage;

        }
        /// <summary>
        /// 获取视图对象
        /// </summary>
        /// <typeparam name="TView"></typeparam>
        /// <returns></returns>
        public TView GetView<TView>()
           where TView : FrameworkElement
        {
            // CurrentView's result is dynamic, so this call binds at run time and needs it to be a
            // RegionView<TView>.
            return this.GetView<TView>(this.GetPageCurrentView<TView>());
        }

        /// <summary>
        /// 获取页面的中的视图
        /// </summary>
        /// <typeparam name="TPage"></typeparam>
        /// <returns></returns>
        public object[] GetPage<TPage>()  where TPage : FrameworkElement
        {
            Type pageType = typeof(TPage);
            // GetViews must be public, static and parameterless, since it is invoked with no
            // target and no arguments; when no such method is found a plain Exception is thrown.
            System.Reflection.MethodInfo method = pageType.GetMethod("GetViews");

            if (method != null)
            {
                object[] views = (object[])method.Invoke(null, null);

                return views;
            }
            else
            {
                throw new Exception();
            }

        }


        /// <summary>
        /// 获取页面的当前视图
        /// </summary>
        /// <typeparam name="TPage"></typeparam>
        /// <returns></returns>
        public dynamic GetPageCurrentView<TPage>() where TPage : FrameworkElement
        {
            Type pageType = typeof(TPage);

            //反射方式获取视图 是否为当前视图
            System.Reflection.MethodInfo method = pageType.GetMethod("CurrentView");

            if (method != null)
            {
                // Invoked as a static parameterless method; the returned descriptor marks which
                // region view counts as the page's current one.
                var view = method.Invoke(null, null);

                return view;
            }
            else
            {
                throw new Exception();
            }

        }
        /// <summary>
        /// 视图是否加载
        /// </summary>
        /// <typeparam name="TView"></typeparam>
        /// <returns></returns>
        public bool ViewIsActive<TView>()
           where TView : FrameworkElement
        {
            return this.ViewIsActive(this.GetPageCurrentView<TView>());
        }


        /// <summary>
        /// Does the same lookup as GetView but never creates or adds a view; it is true only when
        /// the found instance is among the region's active views, compared by reference.
        /// </summary>
        public bool ViewIsActive<TView>(RegionView<TView> viewInfo)
         where TView : FrameworkElement
        {
            if (_regionManager.Regions.ContainsRegionWithName(viewInfo.RegionName))
            {
                object view = null;

                if (!String.IsNullOrEmpty(viewInfo.ScreenUri))
                {
                    view = _regionManager.Regions[viewInfo.RegionName].GetView(viewInfo.ScreenUri);
                }

                if (view == null)
                {
                    view = (from o in this._regionManager.Regions[viewInfo.RegionName].Views where o is TView select o).FirstOrDefault();
                }

                if (view == null)
                {
                    return false;
                }

                return (from o in this._regionManager.Regions[viewInfo.RegionName].ActiveViews where o == view select o).Any();
            }

            return false;
        }

        /// <summary>
        /// Records a callback against TView's CurrentView descriptor; each call appends, so
        /// repeated calls add repeated entries.
        /// </summary>
        public void SetBackCallback<TView>(Action callback)
             where TView : FrameworkElement
        {
            var currentView = this.GetPageCurrentView<TView>();

            this.BackCallbacks.Add(new KeyValuePair<object, Action>(currentView, callback));
        }


        #region 路由控制

        /// <summary>
        /// 当前的layer
        /// </summary>
        public Layers CurrentLayer { get; set; }
        /// <summary>
        /// 前一个的layer
        /// </summary>
        public Layers PreviousLayer { get; set; }

        #endregion
    }

    /// <summary>
    /// A back-stack record holding the descriptors navigated to, the view returned for them, and
    /// the callback tied to that page.
    /// </summary>
    public class HistoryItem
    {

        public object[] ViewDatas { get; set; }

        public object CurrentView { get; set; }

        public Action BackActionCallback { get; set; }

        /// <summary>
        /// Runs the callback if one is set; Back calls this on the entry it returns to.
        /// </summary>
        public void InvokeBack()
        {
            if (BackActionCallback != null)
            {
                BackActionCallback();
            }
        }
    }
}
