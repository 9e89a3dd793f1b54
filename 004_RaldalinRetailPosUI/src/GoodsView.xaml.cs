/*
 * Product management list with search filters (type, category, brand, code), paged result rows and
 * a seat-set action for checked rows. The constructor resets the filters and loads the category
 * and brand names synchronously. Every search goes through Find_Click, which builds the shared
 * RequestModel in GetSelectCase, shows LoadingView, fetches a page on a worker thread and builds
 * GoodManagerItem rows back on the UI thread. Pager events and a completed seat setting rerun the
 * search on the current page, while a button click starts again from page one. Select_Click and
 * ClickSubCb keep the row checkboxes and the header checkbox in step.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Prism.Regions;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using Raldalin.RetailPos.UI.Control.Page;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// Interaction logic for GoodsView.xaml
    /// </summary>
    public partial class GoodsView
    {
        #region private

        /// <summary>
        /// One-based page index sent with each search; the pager sets it and a search-button click
        /// resets it to 1.
        /// </summary>
        private int _page = 1;

        /// <summary>
        /// A single request object reused by every search; GetSelectCase overwrites its filter
        /// fields before each call.
        /// </summary>
        private GetPageListRequestModel RequestModel = new GetPageListRequestModel();

        #endregion

        public GoodsView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                GoodHead.CbSelectAll.IsChecked = false;
            };

            Reset();

            //获取商品目录
            GetData();
            //设座结束后刷新界面
            ErpEventCenter.GoodSeatSetCompleted += (s, e) =>
            {
                // Only a successful seat setting (true) triggers a refresh. Find_Click gets a null
                // sender, so the current page is kept.
                if (e)
                {
                    Find_Click(null, null);
                }
            };

            pageInfo.GridPaging += Pager_GridPaging;
        }

        public void Pager_GridPaging(object sender, GridPagingEventArgs e)
        {
            // The chosen page is stored before Find_Click, which reads _page through
            // GetSelectCase; the null sender keeps it from being reset to 1.
            _page = e.PageIndex;
            Find_Click(null, null);
        }

        #region 获取分类数据

        /// <summary>
        /// Runs synchronously on the UI thread from the constructor. Each list gets "全部" at index 0
        /// followed by the names from the service. Each name is registered with its id in DicCenter
        /// so GetSelectCase can turn the selected text back into an id. If a call returns null or
        /// fails, that list is left as it was.
        /// </summary>
        private void GetData()
        {
            //获取目录树
            GetProductCategoryTreeRequestModel requestModel = new GetProductCategoryTreeRequestModel
            {
                ParentId = 0,
                StoreId = Api.LoginService.CurrentLoginUserInfo.Store.Id,
                WithAll = false,
                WithProductCount = true,
                Secret = ""

            };
            OperateResult<List<GetProductCategoryTreeResponseModel>> category = Api.ProductCategoryService.GetProductCategoryTree(requestModel);
            if (category != null && category.Successed)
            {
                // WPF keeps one metadata default instance per property for the type, so while
                // CategoryCollection still holds its default, this clear and refill changes the
                // collection every GoodsView sees.
                CategoryCollection.Clear();
                CategoryCollection.Add("全部");
                foreach (GetProductCategoryTreeResponseModel model in category.Data)
                {
                    CategoryCollection.Add(model.CategoryName);
                    DicCenter.AddCategoryId(model.CategoryName, model.Id.ToString());
                }
            }
            //获取品牌
            OperateResult<List<GetProductBrandTreeResponseModel>> brand = Api.ProductCategoryService.GetProductBrandTree(new GetProductBrandTreeRequestModel());
            if (brand != null && brand.Successed)
            {
                BrandCollection.Clear();
                BrandCollection.Add("全部");
                foreach (GetProductBrandTreeResponseModel model in brand.Data)
                {
                    BrandCollection.Add(model.brandName);
                    DicCenter.AddBrandId(model.brandName, model.id.ToString());
                }
            }

        }

        /// <summary>
        /// Copies the current filter state into RequestModel; index 0 of each combo box means no
        /// filter and sends null.
        /// </summary>
        private void GetSelectCase()
        {
            RequestModel.ProductState = true;
            RequestModel.StoreId = Api.LoginService.CurrentLoginUserInfo.Store.Id;
            RequestModel.KeyWord = GoodCode;
            RequestModel.Page = _page;
            //商品类型
            if (CbProductType.SelectedIndex == 0)
            {
                RequestModel.ProductType = null;
            }
            else
            {
                // Product type is the combo index minus one, skipping the leading entry; index 2
                // sends type 1.
                RequestModel.ProductType = CbProductType.SelectedIndex - 1;
            }
            //商品目录
            if (CbCategory.SelectedIndex <= 0)
            {
                RequestModel.ProductCategoryId = null;
            }
            else
            {
                // The id is looked up by the displayed name through DicCenter, which GetData
                // filled.
                RequestModel.ProductCategoryId = DicCenter.GetCategoryId(CbCategory.Text);
            }
            //商品品牌
            if (CbBrand.SelectedIndex <= 0)
            {
                RequestModel.BrandId = null;
            }
            else
            {
                RequestModel.BrandId = DicCenter.GetBrandId(CbBrand.Text);
            }
        }

        #endregion

        #region 帮助方法

        /// <summary>
        /// Region views for the main layout: layout, header, navigation bar, then this view in
        /// MainContent. CurrentView is called from here, so its name lookup yields GoodsView.
        /// </summary>
        public static object[] GetViews()
        {
            return new object[]
            {
                new RegionView<MainLayout>("LayoutRegion","MainLayout"),
                new RegionView<HeadBar>("HeaderRegion","Header"),
                new RegionView<NavigationBar>("NavigationRegion","Navigation"),
                CurrentView()
            };
        }

        public static object CurrentView()
        {
            // Frame 1 is the calling method, and its declaring class name becomes the region view
            // name.
            var method = new StackTrace().GetFrame(1).GetMethod();
            return new RegionView<GoodsView>("MainContent", method.ReflectedType.Name);
        }
        #endregion

        #region // 属性

        public string GoodCode
        {
            get { return (string)GetValue(GoodCodeProperty); }
            set { SetValue(GoodCodeProperty, value); }
        }


        /// <summary>
        /// 商品编码
        /// </summary>
        public static DependencyProperty GoodCodeProperty =
            DependencyProperty.Register("GoodCode", typeof(string), typeof(GoodsView),
                new PropertyMetadata(""));
        #endregion

        #region // 点击/搜索

        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            GoodCode = "";
        }

        private void Keyboard_Click(object sender, RoutedEventArgs e)
        {
            // Focus moves to the code box before KeyBoardHelper.SetKeyBoard(true) is called, so
            // the box already has keyboard focus when that runs.
            TbCode.Focus();
            KeyBoardHelper.SetKeyBoard(true);
        }

        private void Good_Click(object sender, RoutedEventArgs e)
        {
            Api.NavService.NavigateToPage<GoodsView>(true);
        }

        private void GoodSort_Click(object sender, RoutedEventArgs e)
        {
            Api.NavService.NavigateToPage<GoodsSortView>(true);
        }
        #endregion


        #region // 搜索分类 品牌

        public ObservableCollection<string> CategoryCollection
        {
            get { return (ObservableCollection<string>)GetValue(CategoryCollectionProperty); }
            set { SetValue(CategoryCollectionProperty, value); }
        }

        public static DependencyProperty CategoryCollectionProperty =
            DependencyProperty.Register("CategoryCollection", typeof(ObservableCollection<string>), typeof(GoodsView),
                new PropertyMetadata(new ObservableCollection<string>()));

        public ObservableCollection<string> BrandCollection
        {
            get { return (ObservableCollection<string>)GetValue(BrandCollectionProperty); }
            set { SetValue(BrandCollectionProperty, value); }
        }

        public static DependencyProperty BrandCollectionProperty =
            DependencyProperty.Register("BrandCollection", typeof(ObservableCollection<string>), typeof(GoodsView),
                new PropertyMetadata(new ObservableCollection<string>()));
        #endregion


        private void Find_Click(object sender, RoutedEventArgs e)
        {
            //生成Request
            // A click on the search button starts again from page one; pager and refresh calls pass no sender.
            if (sender != null) _page = 1;

            GetSelectCase();
            // Old rows are removed before the request starts, so the list stays empty while
            // LoadingView is shown.
            StackResult.Children.Clear();

            // LoadingView stays up until the worker finishes and MovieNullView replaces it at the
            // end of the dispatcher callback.
            Api.NavService.NavigateToPage<LoadingView>(true);

            //加载中显示等待界面
            Task.Run(() =>
            {
                // GetPageList runs on a thread-pool thread and reads RequestModel after
                // GetSelectCase has filled it on the UI thread.
                OperateResult<PageInfoResponseModel<GetPageListResponseModel>> result =
                    Api.ProductCategoryService.GetPageList(RequestModel);
                // Building rows, updating the pager and navigating all touch UI elements, so this
                // part is marshalled back to the UI thread with Dispatcher.Invoke.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    // A failed call or an empty page leaves the result list empty and hides the
                    // pager.
                    if (result.Successed && result.Data.Data.Count() > 0)
                    {
                        //生成子项
                        foreach (GetPageListResponseModel model in result.Data.Data)
                        {
                            GoodManagerItem row = new GoodManagerItem(model);
                            // Each row's checkbox reports through ClickSubCb so the header
                            // select-all box can follow it.
                            row.SelectClick += ClickSubCb;
                            StackResult.Children.Add(row);
                        }

                        pageInfo.ResetPage(result.Data.PageSize, result.Data.Page, result.Data.TotalCount);
                        // The pager shows only when there are at least two pages; with PageCount 1
                        // it is collapsed even though it was just reset.
                        pageInfo.Visibility = result.Data.PageCount >= 2 ? Visibility.Visible : Visibility.Collapsed;
                    }
                    else
                    {
                        pageInfo.Visibility = Visibility.Collapsed;
                    }

                    // This runs after both branches, so LoadingView is replaced whether or not
                    // results came back.
                    Api.NavService.NavigateToPage<MovieNullView>(true);
                });
            });
        }
        /// <summary>
        /// Returns every filter to its starting state; the constructor calls it before GetData.
        /// </summary>
        private void Reset()
        {
            CbProductType.SelectedIndex = 0;
            CbBrand.SelectedIndex = 0;
            CbCategory.SelectedIndex = 0;
            CbOffSale.IsChecked = false;
            CbOnSale.IsChecked = false;
            IcbFold.IsChecked = false;
            GoodCode = "";
        }


        private void SeatSet_Click(object sender, RoutedEventArgs e)
        {
            if (CountSelectItem() > 0)
            {
                // Ids of checked rows are joined with commas. With rows 5 and 9 checked, the loop
                // builds "5,9," and the Substring below drops the trailing comma to give "5,9".
                // The CountSelectItem check above ensures at least one id, so the string is never
                // empty when trimmed.
                string ids = "";
                foreach (GoodManagerItem item in StackResult.Children)
                {
                    if (item.CbSelectAll.IsChecked == true)
                    {
                        ids += item.Info.Id + ",";
                    }
                }

                ids = ids.Substring(0, ids.Length - 1);

                // SeatSetView is navigated to first and then handed the ids. When seat setting
                // completes, GoodSeatSetCompleted refreshes this list.
                SeatSetView view = Api.NavService.NavigateToPage<SeatSetView>(true);
                view.Set(ids);
            }
            else
            {
                MessageCenter.ShowMessage(NoticeDatas.TipNoSelectGood);
            }
        }

        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Select_Click(object sender, EventArgs e)
        {
            foreach (GoodManagerItem item in StackResult.Children)
            {
                // The header's state is copied to every row; a null (indeterminate) header counts
                // as unchecked.
                item.CbSelectAll.IsChecked = GoodHead.CbSelectAll.IsChecked == true;
            }
        }

        private void ClickSubCb(object sender, EventArgs e)
        {
            // The header is checked only when every row is checked; 3 of 4 checked leaves it
            // unchecked.
            GoodHead.CbSelectAll.IsChecked = (CountSelectItem() == StackResult.Children.Count);
        }

        /// <summary>
        /// 统计已被选中得项目数量
        /// </summary>
        /// <returns></returns>
        private int CountSelectItem()
        {
            int select = 0;
            // Every child of StackResult is cast to GoodManagerItem, which holds because
            // Find_Click adds only those rows. A null IsChecked counts as not selected.
            foreach (GoodManagerItem item in StackResult.Children)
            {
                if (item.CbSelectAll.IsChecked == true)
                {
                    select++;
                }
            }
            return select;
        }

        private void IcbFold_Click(object sender, RoutedEventArgs e)
        {
            // Folding shrinks the scroll area by 52 units and unfolding adds them back, so the two
            // must stay paired to return to the original height.
            MyScrollViewer.Height -= 52;
        }

        private void IcbUnFold_Click(object sender, RoutedEventArgs e)
        {
            MyScrollViewer.Height += 52;
        }
    }
}
