/*
 * Shows the lines of one stock-taking order and collects a count and a mode for each before
 * sending them to the server. GetData loads the order chosen in
 * Api.SortService.CurrentStocktakingInfo and either lists every line (order-scan mode) or starts
 * empty so lines are added by typed code. Counting a line goes through SortingQtyView: AddScanSort
 * stores the line in Api.SortService.CurrentStockTakingDetail, and the SortScanUpdated event
 * brings the result back through UpdateScanItem. Submit_Click builds the request list; if any row
 * has no count, SortSubmitConformView is shown first and UnsortConformed with true sends that same
 * list.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Request;
using Raldalin.RetailPos.Common.Response;
using Raldalin.RetailPos.Interface;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Raldalin.RetailPos.UI
{
    public partial class SortingOrderView : UserControl
    {
        /// <summary>
        /// Every line of the loaded order; GetTempStock searches it by code, so it must be filled
        /// by GetData before codes are typed.
        /// </summary>
        public List<StockTakingDetail> listStock;
        /// <summary>
        /// Request rows built by Submit_Click and sent by SentToServer, possibly later from the
        /// UnsortConformed handler.
        /// </summary>
        private List<StackTakingInitialInfo> list = new List<StackTakingInitialInfo>();
        public SortingOrderView()
        {
            InitializeComponent();
            // Loading reloads the order each time the view is shown, so rows added by hand are not
            // kept across navigation.
            Loaded += (s, e) =>
            {
                GetData();
                IsAlive = true;
            };

            Unloaded += (s, e) =>
            {
                IsAlive = false;
            };

            // The handler is subscribed through KeyEventCenter, so it can fire while this view is
            // not shown; IsAlive, set on Loaded and cleared on Unloaded, limits it to the loaded
            // view.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive)
                    return;

                Back_Click(null, null);
            };

            ErpEventCenter.SortScanUpdated += (s, e) =>
            {
                UpdateScanItem();
            };

            // The confirmation page answers through this event; only true sends the list that
            // Submit_Click already built.
            ErpEventCenter.UnsortConformed += (s, e) =>
            {
                if(e)
                {
                    SentToServer();
                }
            };
        }
        #region Alive
        private bool IsAlive { get; set; }
        #endregion
        public static object[] GetViews()
        {
            return new object[]
            {    
                new RegionView<MainLayout>("LayoutRegion",nameof(MainLayout)), 
                new RegionView<HeadBar>("HeaderRegion","Header"),      
                new RegionView<NavigationBar>("NavigationRegion", "Navigation"),      
                CurrentView()
            };
        }
        public static object CurrentView()
        {
            // Frame 1 is the caller, so a call from GetViews gives "SortingOrderView" as the
            // region view name.
            var method = (new System.Diagnostics.StackTrace()).GetFrame(1).GetMethod();
            return new RegionView<SortingOrderView>("MainContent", method.ReflectedType.Name);
        }
        #region 
        public static DependencyProperty WarehouseProperty = DependencyProperty.Register("Warehouse", typeof(string),
         typeof(SortingOrderView), new PropertyMetadata("Warehouse"));
        public static DependencyProperty SortIdProperty = DependencyProperty.Register("SortId", typeof(string),
         typeof(SortingOrderView), new PropertyMetadata("SortId"));
        public static DependencyProperty SortTimeProperty = DependencyProperty.Register("SortTime", typeof(string),
         typeof(SortingOrderView), new PropertyMetadata("SortTime"));
        public static DependencyProperty OpProperty = DependencyProperty.Register("Op", typeof(string),
         typeof(SortingOrderView), new PropertyMetadata("Op"));
        public static DependencyProperty GoodCodeProperty = DependencyProperty.Register("GoodCode", typeof(string),
         typeof(SortingOrderView), new PropertyMetadata("GoodCode"));
        public static DependencyProperty MessageProperty = DependencyProperty.Register("Message", typeof(string),
         typeof(SortingOrderView), new PropertyMetadata("Message"));
        public static DependencyProperty IsOrderScanProperty = DependencyProperty.Register("IsOrderScan", typeof(bool),
         typeof(SortingOrderView), new PropertyMetadata(true));
        public string Warehouse
        {
            get { return (string)GetValue(WarehouseProperty); }
            set { SetValue(WarehouseProperty, value); }
        }
        public string SortId
        {
            get { return (string)GetValue(SortIdProperty); }
            set { SetValue(SortIdProperty, value); }
        }
        public string SortTime
        {
            get { return (string)GetValue(SortTimeProperty); }
            set { SetValue(SortTimeProperty, value); }
        }
        public string Op
        {
            get { return (string)GetValue(OpProperty); }
            set { SetValue(OpProperty, value); }
        }
        public string GoodCode
        {
            get { return (string)GetValue(GoodCodeProperty); }
            set { SetValue(GoodCodeProperty, value); }
        }
        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }
        public bool IsOrderScan
        {
            get { return (bool)GetValue(IsOrderScanProperty); }
            set { SetValue(IsOrderScanProperty, value); }
        }
        public string Id { get; set; }
        #endregion

        /// <summary>
        /// Every row is sent, counted or not; a row with no Qty is sent with a null inventoryNum
        /// and also counted as unsorted, so with 5 rows and 2 blank, UnSortNum becomes 2 and the
        /// confirmation page opens instead of sending.
        /// </summary>
        private void Submit_Click(object sender, RoutedEventArgs e)
        {
            list.Clear();
            int isUnsortNum = 0;

            foreach (SortingOrderTabItem stockItem in StackSort.Children)
            {
                if (!stockItem.Qty.HasValue)
                {
                    isUnsortNum++;
                }

                StackTakingInitialInfo stock = new StackTakingInitialInfo()
                {
                    mode = stockItem.CbMode.SelectedIndex == 0 ? 1 : 2,
                    inventoryNum = stockItem.Qty,
                    id = stockItem.StockTakingDetail.id,
                };

                list.Add(stock);
            }

            if (isUnsortNum > 0)
            {
                Api.SortService.UnSortNum = isUnsortNum;
                Api.NavService.NavigateToPage<SortSubmitConformView>(true);
            }
            else
            {
                //提交
                SentToServer();
            }

        }
        private void SentToServer()
        {
            // The reply message is shown whether or not the submit succeeded; only success leaves
            // for SortView.
            StockTakingInventoryResponseModel result = Api.SortService.ResponseStockTakingInventoryModel(list, Id);
            MessageCenter.ShowCautionMessage(result.message);
            if (result.IsOk)
            {
                Api.NavService.NavigateToPage<SortView>(true);
            }
        }

        private void Back_Click(object sender, RoutedEventArgs e)
        {
            // Turning refresh off makes SortingView keep its earlier search results instead of
            // resetting when it loads.
            GoHelper.SetRefresh(false);
            Api.NavService.NavigateToPage<SortingView>(true);
        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            AddNewSortItem();
        }

        private void GetData()
        {
            var result = Api.SortService.ResponseStockTakingListQueryIdModel(Api.SortService.CurrentStocktakingInfo.id);
            listStock = result.DataInfo.ListDetails;
            Warehouse = result.DataInfo.storeName;
            SortId = result.DataInfo.no;
            SortTime = result.DataInfo.createTime;
            Op = result.DataInfo.createUserName;
            this.Id = result.DataInfo.id;
            this.IsOrderScan = Api.SortService.IsOrderScan;
            Message = "";
            StackSort.Children.Clear();

            // Without order scan the list starts empty and lines are added one by one through
            // AddNewSortItem, so the code box gets focus.
            if (!this.IsOrderScan)
            {
                this.GoodCode = "";
                this.TbCode.Focus();
            }
            else
            {
                foreach (StockTakingDetail item in listStock)
                {
                    SortingOrderTabItem stockItem = new SortingOrderTabItem()
                    {
                        GoodCode = item.barCode,
                        GoodName = item.productName,
                        Unit = item.unit,
                        Batch = item.batchNo,
                        ManuDate = Formater.GetDateSection(item.productionDate),
                        StockTakingDetail = item
                    };

                    StackSort.Children.Add(stockItem);
                }
            }
            // The list area is 40 units shorter without order scan.
            this.MyScrollViewer.MaxHeight = this.IsOrderScan ? 440 : 400;
        }
        private void AddScanSort()
        {
            Message = "";
            foreach (SortingOrderTabItem item in StackSort.Children)
            {
                // Codes are compared whole and without regard to case, and only the first matching
                // row is used.
                if (item.GoodCode.ToUpper() == this.GoodCode.ToUpper())
                {
                    // The mode chosen on the row is stored on the line before SortingQtyView
                    // opens, so UpdateScanItem can restore it.
                    item.StockTakingDetail.mode = item.CbMode.SelectedIndex + 1;
                    Api.SortService.CurrentStockTakingDetail = item.StockTakingDetail;
                    Api.NavService.NavigateToPage<SortingQtyView>(true);
                    return;
                }
            }
            Message = "未找到商品";
        }
        private void AddNewSortItem()
        {
            Message = "";
            // Codes of three characters or fewer are refused, so "123" gives the message and
            // "1234" is searched.
            if (this.GoodCode.Length <= 3)
            {
                Message = "请输入四位以上的条码";
            }
            else
            {
                // A partial code can match several lines; for example "1234" matches barcodes
                // "69012340" and "12345678" and opens the selection page.
                var listStock = GetTempStock(GoodCode);
                switch (listStock.Count)
                {
                    case 0:
                        Message = "未找到商品";
                        break;
                    case 1:
                        AddSortingOrderTabItem(listStock[0]);
                        break;
                    default:
                        var item = Api.NavService.NavigateToPage<MultiSortSelectView>(true);
                        item.Set(listStock);
                        // The selection page returns the chosen line here; IsAlive is set back to
                        // true because Unloaded clears it when that page is shown.
                        item.multi_CallBack = (o) => {
                            IsAlive = true;
                            AddSortingOrderTabItem(o);
                        };
                        break;
                }
            }
        }
        private void AddSortingOrderTabItem(StockTakingDetail detail)
        {
            // Lines are matched by id, so the same line cannot be added twice even through a
            // different code.
            if (IsItemExist(detail.id))
            {
                Message = "商品已存在";
            }
            else
            {
                SortingOrderTabItem sortItem = new SortingOrderTabItem()
                {
                    GoodCode = detail.barCode,
                    GoodName = detail.productName,
                    Unit = detail.unit,
                    Batch = detail.batchNo,
                    ManuDate =Formater.GetDateSection(detail.productionDate),
                    StockTakingDetail = detail,
                };
                StackSort.Children.Add(sortItem);
                // The code box is cleared only after a line is added, so a refused code stays for
                // editing.
                this.GoodCode = "";
            }
        }

        private void GoodCode_KeyUp(object sender, KeyEventArgs e)
        {
            // By order every line is listed already, so a scanned code opens its count.
            if (e.Key == Key.Return)
            {
                if (IsOrderScan) AddScanSort(); else AddNewSortItem();
            }
        }

        private void UpdateScanItem()
        {
            StockTakingDetail item = Api.SortService.CurrentStockTakingDetail;

            foreach (SortingOrderTabItem orderItem in StackSort.Children)
            {
                // Rows are matched with == against the line stored in CurrentStockTakingDetail, so
                // the same StockTakingDetail that AddScanSort stored must come back.
                if (orderItem.StockTakingDetail == item)
                {
                    orderItem.CbMode.SelectedIndex = item.mode-1;
                    // Counts are whole numbers (the row and the request hold int?); a count that
                    // is not one, such as "1.5", leaves the row uncounted.
                    orderItem.Qty = int.TryParse(item.inventoryNum, out int qty) ? qty : (int?)null;
                    break;
                }
            }
        }

        /// <summary>
        /// Substring search over product code and barcode with string.Contains, which is
        /// case-sensitive, unlike the whole-code match in AddScanSort; results keep list order.
        /// </summary>
        public List<StockTakingDetail> GetTempStock(string key)
        {
            var templist = new List<StockTakingDetail>();
            foreach (var item in listStock)
            {
                if (item.productCode.Contains(key) || item.barCode.Contains(key))
                {
                    templist.Add(item);
                }
            }
            return templist;
        }
        private bool IsItemExist(string value)
        {
            foreach (SortingOrderTabItem item in StackSort.Children)
            {
                if (item.StockTakingDetail.id == value)
                    return true;
            }
            return false;
        }
    }
}
