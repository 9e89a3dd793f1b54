/*
 * Searches members by keyword and shows each hit as a MemberTabItem in StackResult, with paging.
 * Find_Click is reached from the Find button, Enter in TbCode, and the pager. Only the pager keeps
 * the page stored in _page. A search shows LoadingView, builds the request on a worker task, then
 * runs the service call and fills the list on the UI dispatcher. At the end it navigates to
 * MovieNullView.
 */
using Raldalin.RetailPos.UI.Control.Page;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Raldalin.RetailPos.Common.Request;
using System;
using Raldalin.RetailPos.Common.Response;
using Raldalin.RetailPos.Common;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.RetailPos.Interface;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 会员查询
    /// </summary>
    public partial class MemberView : UserControl
    {
        public MemberView()
        {
            InitializeComponent();
            // Each load focuses the search box and empties the keyword, but results from an
            // earlier search stay in StackResult until the next search.
            Loaded += (s, e) =>
            {
                TbCode.Focus();
                Keyword = "";  //清空关键字
            };


            pageInfo.GridPaging += Pager_GridPaging;

        }

        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Pager_GridPaging(object sender, GridPagingEventArgs e)
        {
            _page = e.PageIndex;
            Find_Click(null, null);
        }


        /// <summary>
        /// The page requested by the next search. It starts at 1 and is changed only by a
        /// sender-driven search or by the pager.
        /// </summary>
        private int _page = 1;

        #region Dependency Properties

        public static DependencyProperty KeywordProperty = DependencyProperty.Register("Keyword", typeof(string), typeof(MemberView), new PropertyMetadata(""));
        /// <summary>
        /// 关键字
        /// </summary>
        public string Keyword
        {
            get { return (string)GetValue(KeywordProperty); }
            set { SetValue(KeywordProperty, value); }
        }

        #endregion
        /// <summary>
        /// 查找
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Find_Click(object sender, RoutedEventArgs e)
        {
            // A search by button or Enter starts again from page one; pager calls pass no sender.
            if (sender != null) _page = 1;
            StackResult.Children.Clear();

            // An empty keyword clears the results and returns before the loading view is shown.
            if (string.IsNullOrEmpty(Keyword)) return;

            NavService.NavigateToPage<LoadingView>();
            // The keyword is copied on the UI thread because a dependency property cannot be read
            // from the Task.Run worker.
            string keyword = Keyword;
            Task.Run(() =>
            {
                GetMemberListRequestModel request = new GetMemberListRequestModel
                {
                    CompanyId = Api.LoginService.CurrentLoginUserInfo.CompanyId,
                    KeyWord = keyword,
                    Page = _page
                };                

                // The service call runs inside Dispatcher.Invoke, so it executes on the UI thread,
                // and the list can be filled directly.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    var result = Api.MemberService.GetMemberList(request);
                    // A failure or an empty page adds nothing and shows no message, so the list
                    // stays empty.
                    if (result.Successed && result.Data.Data.Count() > 0) {
                        foreach (var item in result.Data.Data)
                        {
                            MemberTabItem memberTabItem = new MemberTabItem(item);
                            StackResult.Children.Add(memberTabItem);
                        }
                        // The pager shows only when there are at least two pages. With PageCount 1
                        // it is collapsed.
                        pageInfo.Visibility = result.Data.PageCount >= 2 ? Visibility.Visible : Visibility.Collapsed;
                        pageInfo.ResetPage(result.Data.PageSize, result.Data.Page, result.Data.TotalCount);
                    }
                    // This runs whether or not results were found, replacing the loading view
                    // shown at the start.
                    NavService.NavigateToPage<MovieNullView>();
                });
            });
        }


        /// <summary>
        /// 会员添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MemberAdd_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<MemberAddView>();
        }

        private void TbCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Find_Click(sender, null);
            }
        }

        private void BtnClear_Click(object sender, RoutedEventArgs e)
        {
            Keyword = "";
        }

        /// <summary>
        /// The layout, header and navigation regions are listed before the member content view.
        /// </summary>
        public static object[] GetViews()
        {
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
            return new RegionView<MemberView>("MainContent", "MemberView");
        }
    }
}
