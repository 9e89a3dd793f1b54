/*
 * A paged list of stock-in orders with two tabs, AuditPass and Unaudited. GetData builds a
 * GetStockPagerListRequestModel from Keyword, the tab's audit state, the logged-in user's store id
 * and the current page, calls Api.StorageService.GetStockPagerList, and rebuilds the stack for the
 * current tab from the returned rows. The tab buttons, the search button and Enter all go through
 * Find_Click, which returns to page 1 before loading, while the pager's GridPaging event loads the
 * page it reports. The first load happens in the constructor, so a user with a store must already
 * be logged in when the view is built.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using Raldalin.RetailPos.UI.Control.Page;
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// StorageView.xaml 的交互逻辑
    /// </summary>
    public partial class StorageView : UserControl
    {
        /// <summary>
        /// Page numbers start at 1; the pager changes this through Pager_GridPaging, and a search (button or Enter) or a tab change resets it to 1.
        /// </summary>
        private int _page = 1;
        /// <summary>
        /// Each request asks for ten rows, but the pager is reset with the PageSize the service
        /// returns, not with this field.
        /// </summary>
        private int _pageSize = 10;
        /// <summary>
        /// The view opens on the Unaudited tab.
        /// </summary>
        private EAuditState _auditState = EAuditState.Unaudited;//默认待确定
        public static DependencyProperty KeywordProperty = DependencyProperty.Register("Keyword", typeof(string), typeof(StorageView), new PropertyMetadata(""));//单号关键字

        public StorageView()
        {
            InitializeComponent();
            GetData();
            storagePageInfo.GridPaging += Pager_GridPaging;
        }

        //分页事件
        public void Pager_GridPaging(object sender, GridPagingEventArgs e)
        {
            // The reported page index is stored unchecked and sent as the next request's Page.
            _page = e.PageIndex;
            GetData();
        }

        #region 按钮事件
        // 清空搜索关键字.
        private void ClearKeyWord_Click(object sender, RoutedEventArgs e)
        {
            Keyword = "";
        }
        //回车搜索
        private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter starts a search from page 1 with the current keyword and tab.
            if (e.Key == Key.Return)
            {
                Find_Click(null, null);
            }
        }
        //确定
        private void In_Click(object sender, RoutedEventArgs e)
        {
            // A tab change starts its list again from page one.
            _auditState = EAuditState.AuditPass;
            Find_Click(null, null);
        }

        //待确定
        private void UnIn_Click(object sender, RoutedEventArgs e)
        {
            _auditState = EAuditState.Unaudited;
            Find_Click(null, null);
        }

        //搜索
        private void Find_Click(object sender, RoutedEventArgs e)
        {
            _page = 1;
            GetData();
        }
        #endregion
        public void GetData()
        {
            GetStockPagerListRequestModel model = new GetStockPagerListRequestModel
            {
                StockInOrderNo = Keyword,//单号
                AuditState = _auditState,//状态
                StoreId = Api.LoginService.CurrentLoginUserInfo.Store.Id,//门店ID
                Page = _page,
                PageSize = _pageSize
            };
            var result = Api.StorageService.GetStockPagerList(model);
            if (result != null && result.Successed)
            {
                // Both stacks are cleared before the rows go into the one matching _auditState, so
                // the other tab stays empty until it is selected and loaded again.
                if (result.Data.Data.Count() > 0)
                {
                    StackIn.Children.Clear();
                    StackUnIn.Children.Clear();
                    foreach (var item in result.Data.Data)
                    {
                        // An audit state other than the two tabs adds no rows, although the stacks
                        // were still cleared.
                        switch (_auditState)
                        {
                            case EAuditState.AuditPass:
                                StorageInTabItem InTagitem = new StorageInTabItem(item);
                                StackIn.Children.Add(InTagitem);
                                break;
                            case EAuditState.Unaudited:
                                StorageUnInTabItem UnInTabItem = new StorageUnInTabItem(item);
                                StackUnIn.Children.Add(UnInTabItem);
                                break;
                            default:
                                break;
                        }
                    }
                    // The pager shows only when the service reports at least two pages; with a
                    // PageCount of 3 it becomes visible. ResetPage gets the returned page size,
                    // page and total count, each cast to int.
                    storagePageInfo.Visibility = result.Data.PageCount >= 2 ? Visibility.Visible : Visibility.Collapsed;
                    storagePageInfo.ResetPage((int)result.Data.PageSize, (int)result.Data.Page, (int)result.Data.TotalCount);
                }
                else
                {
                    StackIn.Children.Clear();
                    StackUnIn.Children.Clear();
                    // With no rows the pager is Hidden and keeps its layout space, whereas a
                    // single page of rows sets it to Collapsed.
                    storagePageInfo.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                StackIn.Children.Clear();
                StackUnIn.Children.Clear();
                storagePageInfo.Visibility = Visibility.Hidden;
                // A null result clears the lists without any message, while a failed result shows
                // the service's message.
                if (result != null)
                    MessageCenter.ShowCautionMessage(result.Message);
            }
        }

        public string Keyword
        {
            get
            {
                return (string)GetValue(KeywordProperty);
            }
            set
            {
                SetValue(KeywordProperty, value);
            }
        }


        #region  布局加载

        public static object[] GetViews()
        {
            return new object[]{
                new RegionView<MainLayout>("LayoutRegion", "MainLayout"),
                new RegionView<HeadBar>("HeaderRegion", "Header"),
                new RegionView<NavigationBar>("NavigationRegion", "Navigation"),
                CurrentView()};
        }
        public static object CurrentView()
        {
            MethodBase mb = new StackTrace().GetFrame(1).GetMethod();
            return new RegionView<StorageView>("MainContent", mb.ReflectedType.Name);
        }

        #endregion
    }
}
