/*
 * Fills a page with check boxes for the store's product category tree and turns the checked ones
 * into the stock-taking request's category target. On Loaded, GetData clears the stack and asks
 * for the tree from the top level (ParentId 0). AddCategories then walks the tree depth-first, so
 * each box sits right under its parent. Enter needs at least one checked box; it writes Mode and
 * Target into the shared Api.SortService.RequestStockTakingDetailModel, closes the page and raises
 * the names. Esc and Cancel close the page without touching the request.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 盘点分类选择：the categories a stock-taking by category covers (a category takes in its
    /// sub-categories). The chosen ids go into the stock-taking request's Target and their names
    /// back to SortAddView.
    /// </summary>
    public partial class SortCatalogSetView : UserControl
    {
        /// <summary>
        /// Set only after the list has loaded and cleared on Unloaded. The static EscPressed
        /// handler is never removed, so this flag keeps a view that is no longer shown from closing
        /// the page.
        /// </summary>
        private bool IsAlive { get; set; }

        public SortCatalogSetView()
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
            return new RegionView<SortCatalogSetView>("PayContent", "SortCatalogSetView");
        }

        /// <summary>
        /// The stack is cleared first so that loading again does not add a second set of boxes. If
        /// the call fails, the list stays empty and the service's message is shown.
        /// </summary>
        private void GetData()
        {
            StackCatalog.Children.Clear();
            var result = Api.ProductCategoryService.GetProductCategoryTree(new GetProductCategoryTreeRequestModel
            {
                ParentId = 0,
                StoreId = Api.LoginService.CurrentLoginUserInfo.Store.Id,
            });
            if (result.Successed)
                AddCategories(result.Data, 0);
            else
                MessageCenter.ShowCautionMessage(result.Message);
        }

        /// <summary>
        /// One check box a category, its sub-categories indented below it.
        /// </summary>
        private void AddCategories(List<GetProductCategoryTreeResponseModel> categories, int depth)
        {
            // A null Children list counts as no sub-categories, which ends the recursion. For
            // example, a grandchild is added at depth 2 and gets a 60-pixel left margin.
            foreach (var category in categories ?? new List<GetProductCategoryTreeResponseModel>())
            {
                StackCatalog.Children.Add(new CheckBox
                {
                    Content = category.CategoryName,
                    Tag = category.Id,
                    Margin = new Thickness(depth * 30, 5, 0, 5),
                });
                AddCategories(category.Children, depth + 1);
            }
        }

        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so only a true value counts. Ticking a parent here
            // does not tick its children's boxes; each box stands for itself.
            var chosen = StackCatalog.Children.OfType<CheckBox>().Where(c => c.IsChecked == true).ToList();
            if (chosen.Count == 0)
            {
                MessageCenter.ShowMessage(NoticeDatas.TipDirEmpty);
                return;
            }
            Api.SortService.RequestStockTakingDetailModel.Mode = 20;  //20：根据分类添加
            // Ids are joined in list order, which is tree order, and the names on the event follow
            // the same order. For example, ticked boxes tagged 3 and 7 give "3,7".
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
