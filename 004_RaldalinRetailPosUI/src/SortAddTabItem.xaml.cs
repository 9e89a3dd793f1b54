/*
 * Each instance is one editable row of an entry list hosted in a parent StackPanel whose children
 * are all rows of this same type. Pressing Enter in the code box looks the keyword up through
 * Api.SortService, fills the display properties from the returned StockTakingDetail, marks the row
 * as confirmed with IsOk and appends a fresh blank row to the same panel. When no single product
 * matches but ListStockTakingDetails holds entries, it navigates to MultiCodeSelectView and fills
 * the row from that page's callback instead. The Edit and Save buttons only flip IsOk, the Delete
 * button removes the row from its panel, and the batch combo writes its choice back into the
 * shared detail object.
 */
using Raldalin.RetailPos.Common.Response;
using Raldalin.RetailPos.Interface;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// SortAddTabItem.xaml 的交互逻辑
    /// </summary>
    public partial class SortAddTabItem : UserControl
    {
        /// <summary>
        /// Row sequence number. It stays 0 unless set; AddNextItem gives each appended row the
        /// panel's child count plus one.
        /// </summary>
        public static DependencyProperty SnProperty = DependencyProperty.Register("Sn", typeof(int), typeof(SortAddTabItem), new PropertyMetadata(0));

        /// <summary>
        /// Display fields default to their own property names as placeholder text; rows built by
        /// AddNextItem overwrite them with empty strings.
        /// </summary>
        public static DependencyProperty GoodCodeProperty = DependencyProperty.Register(
          "GoodCode",
          typeof(string),
          typeof(SortAddTabItem),
          new PropertyMetadata("GoodCode")
      );

        public static DependencyProperty CodeProperty = DependencyProperty.Register(
          "Code",
          typeof(string),
          typeof(SortAddTabItem),
          new PropertyMetadata("")
      );

        public static DependencyProperty GoodNameProperty = DependencyProperty.Register(
           "GoodName",
           typeof(string),
           typeof(SortAddTabItem),
           new PropertyMetadata("GoodName")
       );

        public static DependencyProperty UnitProperty = DependencyProperty.Register(
          "Unit",
          typeof(string),
          typeof(SortAddTabItem),
          new PropertyMetadata("Unit")
      );
        public static DependencyProperty BatchProperty = DependencyProperty.Register(
          "Batch",
          typeof(string),
          typeof(SortAddTabItem),
          new PropertyMetadata("Batch")
      );


        public static DependencyProperty SpecProperty = DependencyProperty.Register(
          "Spec",
          typeof(string),
          typeof(SortAddTabItem),
          new PropertyMetadata("Spec")
      );

        /// <summary>
        /// The prompt shown until a lookup replaces it with a too-short, duplicate or not-found
        /// message.
        /// </summary>
        public static DependencyProperty NoticeProperty = DependencyProperty.Register(
        "Notice",
        typeof(string),
        typeof(SortAddTabItem),
        new PropertyMetadata("请输入商品条码搜索")
    );

        public static DependencyProperty ManuDateProperty = DependencyProperty.Register(
         "ManuDate",
         typeof(string),
         typeof(SortAddTabItem),
         new PropertyMetadata("ManuDate")
     );

        public static DependencyProperty StoreQtyProperty = DependencyProperty.Register(
          "StoreQty",
          typeof(string),
          typeof(SortAddTabItem),
          new PropertyMetadata("StoreQty")
      );

        /// <summary>
        /// Set only on rows created by AddNextItem; the Loaded handler reads it to move keyboard
        /// focus into the code box.
        /// </summary>
        public static DependencyProperty IsNewProperty = DependencyProperty.Register(
          "IsNew",
          typeof(bool),
          typeof(SortAddTabItem),
          new PropertyMetadata(false)
      );

        /// <summary>
        /// True once the row holds a confirmed product; Save and a successful lookup set it, while
        /// Edit or a cancelled selection clear it.
        /// </summary>
        public static DependencyProperty IsOkProperty = DependencyProperty.Register(
        "IsOk",
        typeof(bool),
        typeof(SortAddTabItem),
        new PropertyMetadata(false)
    );

        /// <summary>
        /// Registered as "StockTakingDetail" while the CLR wrapper below is spelled
        /// StocktakingDetail; the object is shared, and CbBatch_SelectionChanged edits its batchNo
        /// in place.
        /// </summary>
        public static DependencyProperty StocktakingDetailProperty = DependencyProperty.Register("StockTakingDetail", typeof(StockTakingDetail), typeof(SortAddTabItem), new PropertyMetadata(null));

        /// <summary>
        /// Stays null until the multi-select callback builds it from the chosen detail's listBatch.
        /// </summary>
        public static DependencyProperty BatchCollectionProperty = DependencyProperty.Register("BatchCollection", typeof(ObservableCollection<string>), typeof(SortAddTabItem), new PropertyMetadata(null));



        public int Sn
        {
            get { return (int)GetValue(SnProperty); }
            set { SetValue(SnProperty, value); }
        }

        public string GoodCode
        {
            get { return (string)GetValue(GoodCodeProperty); }
            set { SetValue(GoodCodeProperty, value); }
        }

        public string Code
        {
            get { return (string)GetValue(CodeProperty); }
            set { SetValue(CodeProperty, value); }
        }

        public string GoodName
        {
            get { return (string)GetValue(GoodNameProperty); }
            set { SetValue(GoodNameProperty, value); }
        }

        public string Unit
        {
            get { return (string)GetValue(UnitProperty); }
            set { SetValue(UnitProperty, value); }
        }

        public string Batch
        {
            get { return (string)GetValue(BatchProperty); }
            set { SetValue(BatchProperty, value); }
        }

        public string Spec
        {
            get { return (string)GetValue(SpecProperty); }
            set { SetValue(SpecProperty, value); }
        }

        public string Notice
        {
            get { return (string)GetValue(NoticeProperty); }
            set { SetValue(NoticeProperty, value); }
        }


        public string ManuDate
        {
            get { return (string)GetValue(ManuDateProperty); }
            set { SetValue(ManuDateProperty, value); }
        }

        public string StoreQty
        {
            get { return (string)GetValue(StoreQtyProperty); }
            set { SetValue(StoreQtyProperty, value); }
        }

        public bool IsNew
        {
            get { return (bool)GetValue(IsNewProperty); }
            set { SetValue(IsNewProperty, value); }
        }

        public bool IsOk
        {
            get { return (bool)GetValue(IsOkProperty); }
            set { SetValue(IsOkProperty, value); }
        }

        /// <summary>
        /// A plain CLR property, not a dependency property; it holds productSkuId, and IsItemExist
        /// compares sibling rows by it. Blank rows carry "".
        /// </summary>
        public string Id { get; set; }

        public StockTakingDetail StocktakingDetail
        {
            get { return (StockTakingDetail)GetValue(StocktakingDetailProperty); }
            set { SetValue(StocktakingDetailProperty, value); }
        }

        public ObservableCollection<string> BatchCollection
        {
            get { return (ObservableCollection<string>)GetValue(BatchCollectionProperty); }
            set { SetValue(BatchCollectionProperty, value); }
        }


        public SortAddTabItem()
        {
            InitializeComponent();
            // The object initializer in AddNextItem sets IsNew only after the constructor returns,
            // so the check is deferred to Loaded, when that value is already in place.
            this.Loaded += (s, e) =>
            {
                if (IsNew)
                {
                    TbCode.Focus();
                }
            };
        }

        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            this.IsOk = false;
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            // The row must sit directly in a StackPanel, since the cast result is used without a
            // null check; the remaining rows keep their existing Sn values.
            StackPanel parent = this.Parent as StackPanel;
            parent.Children.Remove(this);
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            this.IsOk = true;
        }

        private void Code_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // Keywords of three characters or fewer are rejected, e.g. "123" is cleared with a
                // notice, while "1234" goes on to the lookup.
                if (Code.Length <= 3)
                {
                    this.Code = "";
                    this.Notice = "请输入四位以上的条码";
                    return;
                }

                StockTakingDetail product = Api.SortService.GetProductByKeyword(Code);
                if (product != null)
                {
                    // Rejects a product whose SKU id already appears on any row in the panel, so
                    // the same product cannot be listed twice through this path.
                    if (IsItemExist(product.productSkuId))
                    {
                        this.Code = "";
                        this.Notice = "商品已存在";
                        return;
                    }
                    GoodCode = product.barCode;
                    GoodName = product.productName;
                    Unit = product.unit;
                    Batch = product.batchNo;
                    Spec = product.productSkuName;
                    ManuDate = Common.Formater.GetDateSection(product.productionDate);
                    StoreQty = product.stockNum;
                    Id = product.productSkuId;
                    StocktakingDetail = product;
                    // The row is locked before AddNextItem appends the next blank row for further
                    // input.
                    IsOk = true;


                    AddNextItem();

                }
                else
                {
                    // With no direct match, an empty ListStockTakingDetails ends the lookup as not
                    // found; otherwise the candidates are offered on the selection page.
                    if (Api.SortService.ListStockTakingDetails.Count == 0)
                    {
                        this.Code = "";
                        this.Notice = "商品不存在";
                        return;
                    }
                    // The row is marked confirmed while the selection page is open; the callback
                    // either keeps that state or clears it on cancel.
                    IsOk = true;
                    var page = Api.NavService.NavigateToPage<MultiCodeSelectView>(true, null);
                    // The callback is attached to the page instance returned by the navigation, so
                    // it runs whenever that page reports a choice.
                    page.multi_CallBack = new Action<StockTakingDetail>(detail =>
                    {
                        // A null detail means no product was chosen: the row reopens with an empty
                        // code and focus returns to the code box.
                        if (detail == null)
                        {
                            IsOk = false;
                            this.Code = "";
                            this.TbCode.Focus();
                            return;
                        }
                        // Unlike the direct match, Batch is not copied here; the batch comes from
                        // the combo filled below.
                        GoodCode = detail.barCode;
                        GoodName = detail.productName;
                        Unit = detail.unit;
                        Spec = detail.productSkuName;
                        ManuDate = Common.Formater.GetDateSection(detail.productionDate);
                        StoreQty = detail.stockNum;
                        Id = detail.productSkuId;
                        StocktakingDetail = detail;
                        IsOk = true;


                        //加载批次下拉
                        BatchCollection = new ObservableCollection<string>();
                        // Builds a new collection on each selection, so earlier batch entries from
                        // a previous choice are dropped.
                        foreach (string item in detail.listBatch)
                        {
                            BatchCollection.Add(item);
                        }
                        // Selecting index 0 raises CbBatch_SelectionChanged, which writes the
                        // first batch into StocktakingDetail.batchNo; with no batches the combo
                        // keeps its current visibility.
                        if (detail.listBatch.Count > 0)
                        {
                            //默认选择第一项
                            CbBatch.SelectedIndex = 0;
                            //让批次下拉可见
                            CbBatch.Visibility = Visibility.Visible;
                        }
                        AddNextItem();
                    });
                }
            }

        }

        private void TbCode_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
        }

        /// <summary>
        /// Every child of the parent panel is cast to SortAddTabItem, so any other element type
        /// placed in that panel would throw here. This row is included in the scan, and while it is
        /// still blank its Id is "".
        /// </summary>
        private bool IsItemExist(string value)
        {
            var panel = this.Parent as StackPanel;
            foreach (SortAddTabItem item in panel.Children)
            {
                if (item.Id == value)
                    return true;
            }
            return false;
        }

        private void AddNextItem()
        {
            var panel = this.Parent as StackPanel;
            // Sn continues from the current child count, e.g. a panel holding 3 rows gets a new
            // row with Sn 4. Code keeps its "" default, so the new row starts empty.
            SortAddTabItem newItem = new SortAddTabItem
            {
                Sn = panel.Children.Count + 1,
                GoodCode = "",
                GoodName = "",
                Unit = "",
                Spec = "",
                Batch = "",
                ManuDate = "",
                StoreQty = "",
                Id = "",
                IsNew = true
            };
            panel.Children.Add(newItem);
        }

        private void CbBatch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, such as after the item list is
            // replaced, and indexing with it would throw.
            if (CbBatch.SelectedIndex == -1) return;
            // Relies on the combo's items matching BatchCollection in the same order, so the
            // selected index picks the matching batch string.
            StocktakingDetail.batchNo = BatchCollection[CbBatch.SelectedIndex];
        }
    }
}
