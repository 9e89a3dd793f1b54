/*
 * Lists the seats of the logged-in store page by page, turning each returned container into a
 * SeatTabItem row in a stack panel. Data is loaded when the view is loaded and again whenever the
 * pager raises GridPaging with a new page index, which is stored in _page before the reload. Esc
 * returns to the shop view, but only while the view is alive between Loaded and Unloaded.
 */
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.RetailPos.Style;
using Raldalin.RetailPos.UI.Control.Page;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 座位列表
    /// </summary>
    public partial class SeatView : UserControl
    {
        /// <summary>
        /// 包含的视图
        /// </summary>
        /// <returns></returns>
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


        /// <summary>
        /// 当前视图
        /// </summary>
        public static object CurrentView()
        {
            return new RegionView<SeatView>("MainContent", "SeatView");
        }

        private int _page = 1;
        /// <summary>
        /// Ten seats per page are requested from the service.
        /// </summary>
        private int _pageSize = 10;
        private bool IsAlive { get; set; }

        public SeatView()
        {
            this.InitializeComponent();
            this.Loaded += (s, e) =>
            {
                // The first page is fetched each time the view is loaded, using the current value
                // of _page.
                GetData();
                IsAlive = true;
            };
            this.Unloaded += (s, e) =>
            {
                IsAlive = false;
            };
            // EscPressed is shared across views, so this check keeps an unloaded seat list from
            // reacting to the key.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!this.IsAlive)
                    return;
                Cancel_Click(null, null);
            };
            pageInfo.GridPaging += Pager_GridPaging;
        }
        /// <summary>
        /// Stores the chosen page before GetData so the request asks for that page.
        /// </summary>
        public void Pager_GridPaging(object sender, GridPagingEventArgs e)
        {
            _page = e.PageIndex;
            GetData();
        }

        #region 方法

        /// <summary>
        /// Builds a paged request for the current store, replaces the rows with the returned seats
        /// and resets the pager from the response; on failure the current rows stay and the message
        /// is shown.
        /// </summary>
        private void GetData()
        {
            FindAnyAllRequestModel requestModel = new FindAnyAllRequestModel()
            {
                StoreId = Api.LoginService.CurrentLoginUserInfo.Store.Id,
                Page = _page,
                PageSize = _pageSize
            };
            OperateResult<PageInfoResponseModel<ProductContainerModel>> cResult = Api.SeatService.FindAnyAll(requestModel);
            if (cResult != null && cResult.Successed)
            {
                var seatData = cResult.Data.Data;
                // The panel is cleared only after a successful call, so a failed reload keeps the
                // previous page visible.
                StackSeat.Children.Clear();
                foreach (var item in seatData)
                {
                    // ProductNum and Id are converted to text, and UpdateTime is shown as a short
                    // date.
                    SeatTabItem seatItem = new SeatTabItem
                    {
                        SeatId = item.ContainerNo,
                        GoodQty = item.ProductNum.ToString(),
                        UpdateTime = item.UpdateTime.Value.ToShortDateString(),
                        UpdateOp = item.UserName,
                        Id = item.Id.ToString()
                    };
                    StackSeat.Children.Add(seatItem);
                }
                // Unlike the member detail tabs, the seat pager is shown even when there is only
                // one page.
                pageInfo.Visibility = Visibility.Visible;
                pageInfo.ResetPage(cResult.Data.PageSize, cResult.Data.Page, cResult.Data.TotalCount);
            }
            else
                MessageCenter.ShowCautionMessage(cResult?.Message);
        }

        #endregion
        #region Events
        /// <summary>
        /// 创建座位
        /// </summary>
        private void New_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<SeatAddView>();
        }
        /// <summary>
        /// 返回
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<ShopView>();
        }
        #endregion
    }
}
