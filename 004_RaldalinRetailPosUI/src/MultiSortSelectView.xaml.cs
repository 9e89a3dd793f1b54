/*
 * Lists stock-taking detail records as selectable SortCodeItem entries in the pay area and hands
 * the picked record back through multi_CallBack. Set, or GetData from the sort service's list,
 * rebuilds the panel and wires each item's AddClick to Add_Click. Picking an item, Cancel and Esc
 * all close the view the same way, by navigating to PayNullView. IsAlive, kept by Loaded and
 * Unloaded, lets the global Esc handler act only while this view is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.RetailPos.Style;
using Toast = Raldalin.RetailPos.Style.Toast;
using ToastPosition = Raldalin.RetailPos.Style.ToastPosition;
using Raldalin.RetailPos.Common.Response;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// MultiSortSelectView.xaml 的交互逻辑
    /// </summary>
    public partial class MultiSortSelectView : UserControl
    {
        public MultiSortSelectView()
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
            KeyEventCenter.EscPressed += (s, e) =>
            {
                // The Esc subscription is on a shared event center and is never removed, so this
                // check stops an unloaded instance from closing the pay area.
                if (!IsAlive) return;
                Cancel_Click(null, null);
            };
        }

        private bool IsAlive { get; set; } 
        public void Set(List<StockTakingDetail> details)
        {
            // Clearing first makes a repeated Set replace the list rather than append to it; an
            // empty list leaves the panel empty.
            CatalogPanel.Children.Clear();

            foreach (var detail in details)
            {
                var commodity = new SortCodeItem
                {
                    GoodName = detail.productName,
                    GoodCode = detail.barCode,
                    UnitPrice = detail.sysPrice,
                    Unit = detail.unit,
                    Spec = detail.productSkuName,
                    ProductInfo = detail
                };
                commodity.AddClick += Add_Click;
                CatalogPanel.Children.Add(commodity);
            }
        }
        public static object[] GetViews()
        {
            // The pay layout goes in PayRegion and this picker fills its PayContent region.
            return new object[] {
                new RegionView<PayLayout>("PayRegion", "PayLayout"),
                CurrentView()
            };
        }
        public static object CurrentView()
        {
            return new RegionView<MultiSortSelectView>("PayContent", "MultiSortSelectView");//当前选项
        }
        private void Close_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<PayNullView>();
        }
        private void Cancel_Click(object sender, EventArgs e)
        {
            Close_Click(null, null);
        }
        private void GetData()
        {
            CatalogPanel.Children.Clear();

            foreach (var detail in Api.SortService.ListStockTakingDetails)
            {
                var commodity = new SortCodeItem
                {
                    GoodName = detail.productName,
                    GoodCode = detail.barCode,
                    UnitPrice = detail.sysPrice,
                    Unit = detail.unit,
                    Spec = detail.productSkuName,
                    ProductInfo = detail
                };

                commodity.AddClick += Add_Click;
                CatalogPanel.Children.Add(commodity);
            }
        }
        /// <summary>
        /// 点击事件
        /// </summary>
        private void Add_Click(object sender, EventArgs e)
        {
            // The sender is the SortCodeItem whose AddClick fired, and its ProductInfo is the
            // detail record it was built from.
            var control = sender as SortCodeItem;           
            // The view closes before the callback runs; with no callback set, picking an item only
            // closes the view.
            Close_Click(null,null);
            multi_CallBack?.Invoke(control.ProductInfo);
        }
        /// <summary>
        /// Assigned by the caller before showing the view; it receives the chosen detail record.
        /// </summary>
        internal Action<StockTakingDetail> multi_CallBack;
    }
}
