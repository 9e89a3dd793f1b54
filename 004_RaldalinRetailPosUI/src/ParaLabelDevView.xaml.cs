/*
 * Defines the label device settings page, which exposes Subject and Memo as bindable dependency
 * properties whose defaults are their own names. It joins region navigation through GetViews and
 * CurrentView. The back button, or the shared Esc event while the view is loaded, returns to
 * ShopView.
 */
using System;
using System.Diagnostics;
using System.Windows;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// ParaLabelDevView.xaml 的交互逻辑
    /// </summary>
    public partial class ParaLabelDevView
    {
        #region DependencyProperty

        /// <summary>
        /// The Subject and Memo wrappers below read and write through these registrations, so XAML
        /// bindings and code-behind see the same per-instance value.
        /// </summary>
        public static DependencyProperty SubjectProperty =
            DependencyProperty.Register("Subject", typeof(string), typeof(ParaLabelDevView), new PropertyMetadata("Subject"));

        public static DependencyProperty MemoProperty =
            DependencyProperty.Register("Memo", typeof(string), typeof(ParaLabelDevView), new PropertyMetadata("Memo"));

        #endregion
        public ParaLabelDevView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                
                IsAlive = true;
            };
            Unloaded += (s, e) =>
            {
                
                IsAlive = false;
            };
            // The subscription outlives the view, so IsAlive decides whether this instance reacts.
            // Loaded sets IsAlive and Unloaded clears it.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Back_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        public static object[] GetViews()
        {
            // The layout region comes first, then header and navigation, and this page's content
            // region last.
            return new object[]
            {
                new RegionView<MainLayout>("LayoutRegion", "MainLayout"),
                new RegionView<HeadBar>("HeaderRegion", "Header"),
                new RegionView<NavigationBar>("NavigationRegion", "Navigation"),
                CurrentView()
            };
        }

        public static object CurrentView()
        {
            // Uses the calling method's declaring type as the view name, which is ParaLabelDevView
            // when the caller is GetViews.
            var method = new StackTrace().GetFrame(1).GetMethod();
            return new RegionView<ParaLabelDevView>("MainContent", method.ReflectedType.Name);
        }



        #region Properties

        public string Subject
        {
            get { return (string)GetValue(SubjectProperty); }
            set { SetValue(SubjectProperty, value); }
        }

        public string Memo
        {
            get { return (string)GetValue(MemoProperty); }
            set { SetValue(MemoProperty, value); }
        }

        #endregion


        private void Detail_Click(object sender, EventArgs e)
        {
       
        }

        private void Submit_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Back_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<ShopView>();
        }

    }
}
