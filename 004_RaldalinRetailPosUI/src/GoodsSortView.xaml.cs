/*
 * Shows the store's category tree with product counts. Each Loaded event clears TreeCatalog and
 * asks the category service for the tree from the root (ParentId 0). The tree is then rebuilt by
 * recursion, one expanded TreeViewItem per category. A failed request shows a caution message and
 * leaves the tree empty. Back returns to the goods page.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 商品分类：the store's category tree with the number of goods in each category.
    /// </summary>
    public partial class GoodsSortView : UserControl
    {
        public GoodsSortView()
        {
            InitializeComponent();
            Loaded += (s, e) => GetData();
        }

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
            return new RegionView<GoodsSortView>("MainContent", "GoodsSortView");
        }

        private void GetData()
        {
            // Cleared first so that repeated loads do not add the tree twice.
            TreeCatalog.Items.Clear();
            var result = Api.ProductCategoryService.GetProductCategoryTree(new GetProductCategoryTreeRequestModel
            {
                ParentId = 0,
                StoreId = Api.LoginService.CurrentLoginUserInfo.Store.Id,
                WithProductCount = true,
            });
            if (result.Successed)
                AddCategories(TreeCatalog.Items, result.Data);
            else
                MessageCenter.ShowCautionMessage(result.Message);
        }

        /// <summary>
        /// Builds the tree depth first: each category's children go into its own item before the
        /// item joins its parent's collection. A null list adds nothing, which ends the recursion
        /// at the leaves.
        /// </summary>
        private static void AddCategories(ItemCollection items, List<GetProductCategoryTreeResponseModel> categories)
        {
            foreach (var category in categories ?? new List<GetProductCategoryTreeResponseModel>())
            {
                // For example, a category Drinks with ProductCount 12 gets the header "Drinks
                // (12)".
                var item = new TreeViewItem { Header = category.CategoryName + " (" + category.ProductCount + ")", IsExpanded = true };
                AddCategories(item.Items, category.Children);
                items.Add(item);
            }
        }

        private void Back_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<GoodsView>();
        }
    }
}
