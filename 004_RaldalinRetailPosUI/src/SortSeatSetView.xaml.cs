/*
 * Lists the store's shelf locations as check boxes and turns the checked ones into the
 * stock-taking request's shelf-location target. The flow matches the category page: Loaded fills
 * the list, then marks the view alive. Enter needs at least one checked box, sets Mode and Target
 * on the shared request, closes the page and raises the joined ContainerNo values. Esc and Cancel
 * close the page without changing the request.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 盘点货位选择：the shelf locations a stock-taking by shelf location covers. The chosen ids go
    /// into the stock-taking request's Target and their names back to SortAddView.
    /// </summary>
    public partial class SortSeatSetView : UserControl
    {
        /// <summary>
        /// Guards the static EscPressed handler, which is never removed. It is true only between
        /// loading and unloading.
        /// </summary>
        private bool IsAlive { get; set; }

        public SortSeatSetView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                GetData();
                IsAlive = true;
            };
            Unloaded += (s, e) => IsAlive = false;
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Cancel_Click(null, null);
            };
        }

        public static object[] GetViews()
        {
            return new object[] { new RegionView<PayLayout>("PayRegion", "PayLayout"), CurrentView() };
        }

        public static object CurrentView()
        {
            return new RegionView<SortSeatSetView>("PayContent", "SortSeatSetView");
        }

        private void GetData()
        {
            StackSeat.Children.Clear();
            // One page holds every shelf location of the store.
            var result = Api.SeatService.FindAnyAll(new FindAnyAllRequestModel { StoreId = Api.LoginService.CurrentLoginUserInfo.Store.Id, Page = 1, PageSize = 1000 });
            if (!result.Successed)
            {
                MessageCenter.ShowCautionMessage(result.Message);
                return;
            }
            // An empty result shows a notice but still runs the loop below, so the page is left
            // with no boxes and Enter reports that none was chosen.
            if (!result.Data.Data.Any())
                MessageCenter.ShowMessage(NoticeDatas.TipContainerEmpty);
            foreach (var seat in result.Data.Data)
                StackSeat.Children.Add(new CheckBox { Content = seat.ContainerNo, Tag = seat.Id, Margin = new Thickness(0, 5, 0, 5) });
        }

        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            // Only boxes whose IsChecked is true are taken. Tag holds the location Id, and Content
            // holds its ContainerNo.
            var chosen = StackSeat.Children.OfType<CheckBox>().Where(c => c.IsChecked == true).ToList();
            if (chosen.Count == 0)
            {
                MessageCenter.ShowMessage(NoticeDatas.TipSeatEmpty);
                return;
            }
            Api.SortService.RequestStockTakingDetailModel.Mode = 30;  //30：根据货位添加
            // For example, checked locations with Ids 12 and 15 give the Target "12,15", in list
            // order.
            Api.SortService.RequestStockTakingDetailModel.Target = string.Join(",", chosen.Select(c => c.Tag));
            NavService.NavigateToPage<PayNullView>();
            ErpEventCenter.SetSortAddCaseUpdated(string.Join(",", chosen.Select(c => c.Content)));
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<PayNullView>();
        }
    }
}
