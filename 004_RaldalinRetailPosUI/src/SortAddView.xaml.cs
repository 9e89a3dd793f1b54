/*
 * Builds a stock-taking (盘点) order in one of four modes chosen in CbMethod: scan (0), category
 * (1), shelf location (2) and new batch (3). Add_Click fills StackSort with SortAddTabItem rows,
 * either by asking Api.SortService for details through its shared RequestStockTakingDetailModel or
 * by appending a blank row. Submit_Click collects the rows' details into a
 * StockTakingCreateRequestModel and sends it. Category and shelf picks are made on other pages,
 * and the picked text arrives through ErpEventCenter.SortAddCaseUpdated. Reset clears the state on
 * every load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Resources;
using System.Windows.Controls;
using System.Diagnostics;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.RetailPos.Style;
using Raldalin.RetailPos.Common.Response;
using Raldalin.RetailPos.Interface;
using System.Windows.Input;
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 盘点单添加：扫码 & 按分类 & 按货位
    /// </summary>
    public partial class SortAddView : UserControl
    {
        private bool IsAlive { get; set; } 

        public SortAddView()
        {
            InitializeComponent();

            this.Loaded += (s, e) =>
            {
                // Reset runs on every load, so returning to this page starts in scan mode with no
                // rows and an empty target.
                Reset();
                IsAlive = true;
            };

            ErpEventCenter.SortAddCaseUpdated += (s, e) =>
            {
                // The event text goes into whichever picker box matches the current mode; in scan
                // or new-batch mode it is ignored.
                switch (CbMethod.SelectedIndex)
                {
                    case 1://分类，保存现场
                        TbCatalog.Text = e;
                        break;
                    case 2://货位，保存现场
                        TbSeat.Text = e;
                        break;
                }
            };

            this.Unloaded += (s, e) =>
            {
                IsAlive = false;
            };
        }

        public static object[] GetViews()
        {
            return new object[]
            {
                new RegionView<MainLayout>("LayoutRegion", "MainLayout"),
                new RegionView<HeadBar>("HeaderRegion", "Header"),
                new RegionView<NavigationBar>("NavigationRegion", "Navigation"),

                CurrentView(),
            };
        }

        public static object CurrentView()
        {
            // Frame 1 is the method that called CurrentView, so the region name is that caller's
            // reflected type name. When GetViews in this class is the caller, the name is
            // SortAddView.
            StackTrace st = new StackTrace();
            var method = st.GetFrame(1).GetMethod();
            return new RegionView<SortAddView>("MainContent", method.ReflectedType.Name);
        }

        /// <summary>
        /// 提交
        /// </summary>
        private void Submit_Click(object sender, RoutedEventArgs e)
        {
            // 按 “扫码”
            // 按 “新增”
            List<StockTakingDetail> details = new List<StockTakingDetail>();

            // The duplicate check runs only in new-batch mode, and a match blocks the whole
            // submit.
            if (CbMethod.SelectedIndex == 3)
            {// 按新增，判断是否有相同批次商品存在
                if (IsSameItemExist())
                {
                    MessageCenter.ShowCautionMessage("存在相同批次商品");
                    return;
                }
            }

            // Rows that are not new are always sent. A new row is sent only once its IsOk is true,
            // so unfinished blank rows are left out, and number below counts only the rows
            // actually sent.
            foreach (SortAddTabItem item in StackSort.Children)
            {
                if (item.IsNew)
                {// 正在新增
                    if (item.IsOk)
                    {// 新增已验证通过
                        details.Add(item.StocktakingDetail);
                    }
                }
                else
                    details.Add(item.StocktakingDetail);
            }

            // target starts as the Target held in the shared request model; the switch below
            // replaces it in scan and new-batch modes.
            var request = new Common.Request.StockTakingCreateRequestModel()
            {
                storeId = Api.LoginService.CurrentLoginUserInfo.Store.Id.ToString(),
                target = Api.SortService.RequestStockTakingDetailModel.Target,
                number = details.Count,
                details = details,
                companyId = Api.LoginService.CurrentLoginUserInfo.CompanyId.ToString()
            };

            // Index 0 maps to mode 10, 1 to 20, 2 to 30 and 3 to 40. Scan and new-batch send the
            // row ids as target; category and shelf keep the target already held by Api.SortService.
            switch (CbMethod.SelectedIndex)
            {
                case 0:  //  扫码
                    request.mode = 10;  //10：添加商品扫码 20：根据分类添加 30：根据货位添加
                    request.target = GetTarget();
                    break;
                case 1:  //  分类
                    request.mode = 20;  //10：添加商品扫码 20：根据分类添加 30：根据货位添加
                    break;
                case 2: //  货位
                    request.mode = 30;  //10：添加商品扫码 20：根据分类添加 30：根据货位添加
                    break;
                case 3:  //  新增
                    request.mode = 40;  //10：添加商品扫码 20：根据分类添加 30：根据货位添加 40：添加批次确认
                    request.target = GetTarget();
                    break;
            }

            var response = Api.SortService.ResponseStockTakingCreateModel(request);
            if (response.successed)
            {
                // On success the page moves to SortingView. On failure it stays on this page with
                // the rows intact.
                var result = MessageCenter.ShowMessage(NoticeDatas.TipSubmitSucceed);
                NavService.NavigateToPage<SortingView>();
            }
            else
            {
                var result = MessageCenter.ShowMessage(NoticeDatas.TipSubmitFail);
            }
        }

        /// <summary>
        /// 返回
        /// </summary>
        private void Back_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<SortView>();
        }

        /// <summary>
        /// 添加
        /// </summary>
        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // The shared request model is filled here and read by ResponseStocktakingdetaiModel,
            // so the store, mode and target must be set before AddProducts runs.
            Api.SortService.RequestStockTakingDetailModel.StoreId = Api.LoginService.CurrentLoginUserInfo.Store.Id;
            switch (CbMethod.SelectedIndex)
            {
                case 0:  //  扫码
                    Api.SortService.RequestStockTakingDetailModel.Mode = 10;  //10：添加商品扫码 20：根据分类添加 30：根据货位添加
                    // Scan mode clears any target left over from a category or shelf pick.
                    Api.SortService.RequestStockTakingDetailModel.Target = "";
                    AddProducts();
                    break;
                case 1:  //  分类
                case 2: //  货位
                    // Category and shelf modes need a target already in the shared model. If it is
                    // empty, a tip is shown and nothing is added.
                    if (string.IsNullOrEmpty(Api.SortService.RequestStockTakingDetailModel.Target))
                    {
                        var result = MessageCenter.ShowMessage(NoticeDatas.TipKeywordEmpty);
                        return;
                    }

                    AddProducts();

                    break;
                case 3:  //  新增
                    AddNewProduct();
                    break;
            }
        }

        private void AddProducts()
        {
            // On success the panel is replaced, not appended to. Rows are numbered 1..n in
            // response order and marked IsOk, and each keeps its detail for submit. On failure the
            // existing rows stay as they are.
            var response = Api.SortService.ResponseStocktakingdetaiModel();
            if (response.successed)
            {
                StackSort.Children.Clear();
                int i = 0;
                foreach (var item in response.ListStockTakingDetail)
                {
                    i++;
                    SortAddTabItem detailData = new SortAddTabItem()
                    {
                        Sn = i,
                        GoodCode = item.barCode,
                        GoodName = item.productName,
                        Unit = item.unit,
                        Spec = item.productSkuName,
                        Batch = item.batchNo,
                        ManuDate = Formater.GetDateSection(item.productionDate),
                        StoreQty = item.stockNum,
                        Id = item.productSkuId,
                        IsOk = true,
                        StocktakingDetail = item,
                    };
                    StackSort.Children.Add(detailData);
                }
            }
        }

        private void AddNewProduct()
        {
            // A row without a detail is a pending new row. While one exists, no second blank row
            // is added.
            foreach (SortAddTabItem item in StackSort.Children)
            {
                if (item.StocktakingDetail == null)
                    return;
            }

            SortAddTabItem detailData = new SortAddTabItem()
            {
                Sn = StackSort.Children.Count + 1,
                GoodCode = "",
                GoodName = "",
                Unit = "",
                Batch = "",
                Spec = "",
                ManuDate = "",
                StoreQty = "",
                Id = "",
                IsNew = true,
            };
            StackSort.Children.Add(detailData);
        }


        /// <summary>
        /// 盘点方式切换
        /// </summary>
        private void CbType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged can fire while the XAML is still loading, before TbType is
            // assigned; this check skips that early call.
            if (TbType == null) return;

            GridCatalog.Visibility = CbMethod.SelectedIndex == 1
                ? Visibility.Visible
                : Visibility.Collapsed;
            GridSeat.Visibility = CbMethod.SelectedIndex == 2
                ? Visibility.Visible
                : Visibility.Collapsed;

            // The type label is shown only in category and shelf modes, matching the two picker
            // grids above.
            TbType.Visibility = CbMethod.SelectedIndex == 1 || CbMethod.SelectedIndex == 2
                ? Visibility.Visible
                : Visibility.Collapsed;

            // Switching the mode always discards the current rows.
            StackSort.Children.Clear();
        }

        /// <summary>
        /// 货位 [选择]
        /// </summary>
        private void TbSeat_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            NavService.NavigateToPage<SortSeatSetView>();
        }

        /// <summary>
        /// 分类 [选择]
        /// </summary>
        private void TbCatalog_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            NavService.NavigateToPage<SortCatalogSetView>();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Reset()
        {
            // If the index was not already 0, this also raises the selection handler, which sets
            // the same visibilities and clears the rows.
            CbMethod.SelectedIndex = 0;
            TbSeat.Text = "";
            TbCatalog.Text = "";
            TbType.Visibility = Visibility.Collapsed;
            StackSort.Children.Clear();
            // Clearing Target means category and shelf adds need a fresh pick after each load.
            Api.SortService.RequestStockTakingDetailModel.Target = "";
        }

        /// <summary>
        /// 获取提交商品的id数组，以","分隔
        /// </summary>
        /// <returns></returns>
        private string GetTarget()
        {
            // Each Id is followed by a comma, then the last character is cut off. For example, ids
            // 5 and 7 give "5,7," and then "5,7". With no rows, the result is an empty string.
            string result = "";

            foreach (SortAddTabItem item in StackSort.Children)
            {
                result += item.Id + ",";
            }

            if (result.Length > 1)
            {
                result = result.Substring(0, result.Length - 1);
            }

            return result;
        }

        /// <summary>
        /// 更新序号
        /// </summary>
        private void StackSort_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Renumbers the rows 1..n in their current order each time the panel's size changes.
            int sn = 0;
            foreach (SortAddTabItem item in StackSort.Children)
            {
                sn++;
                item.Sn = sn;
            }
        }

        /// <summary>
        /// 是否存在相同商品的相同批次商品
        /// 商品Id、批次号相同
        /// </summary>
        private bool IsSameItemExist()
        {
            // Compares every ordered pair of distinct rows and skips rows with no detail. Two rows
            // whose detail id and batchNo both match, for example id 9 with batch B1 twice, make
            // the method return true at once.
            foreach (SortAddTabItem item1 in StackSort.Children)
            {
                foreach (SortAddTabItem item2 in StackSort.Children)
                {
                    if (item1 != item2)
                    {
                        if (item1.StocktakingDetail != null && item2.StocktakingDetail != null)
                        {
                            if (item1.StocktakingDetail.id == item2.StocktakingDetail.id)
                            {
                                if (item1.StocktakingDetail.batchNo == item2.StocktakingDetail.batchNo)
                                {
                                    return true;
                                }
                            }
                        }
                    }

                }
            }

            return false;
        }

    }
}
