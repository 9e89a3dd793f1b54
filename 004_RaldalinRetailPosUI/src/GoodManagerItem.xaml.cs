/*
 * One row of the goods list, built from a page-list entry that serves as both its Info and its
 * DataContext for bindings. Ticking the row raises SelectClick. The detail button copies the
 * entry's fields into a new ProductModel on the product service and then opens the detail page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 商品列表的一行：CbSelectAll 勾选（SelectClick 通知列表），详情打开 GoodDetailView
    /// </summary>
    public partial class GoodManagerItem : UserControl
    {
        public event EventHandler SelectClick;

        public GoodManagerItem(GetPageListResponseModel info)
        {
            InitializeComponent();
            Info = info;
            DataContext = info;
        }

        /// <summary>
        /// The row's goods (one SKU; Id is the SKU id).
        /// </summary>
        public GetPageListResponseModel Info { get; }

        private void Select_Click(object sender, RoutedEventArgs e)
        {
            // The row itself is the sender, so a handler can read its Info.
            SelectClick?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// GoodDetailView shows Api.ProductService.CurrentProduct.
        /// </summary>
        private void Detail_Click(object sender, RoutedEventArgs e)
        {
            // Only the listed fields are copied; the rest of the new ProductModel keeps its
            // defaults. It is set before navigating, so it is in place when GoodDetailView opens.
            Api.ProductService.CurrentProduct = new ProductModel
            {
                ProductName = Info.productName,
                BrandName = Info.brandName,
                ProductCategoryName = Info.productCategoryName,
                ProductCode = Info.productCode,
                BarCode = Info.barCode,
                SysPrice = Info.sysPrice,
                UnitName = Info.unitName,
                ImageUrl = Info.imageUrl,
            };
            Api.NavService.NavigateToPage<GoodDetailView>();
        }
    }
}
