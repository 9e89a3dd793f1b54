/*
 * Supplies the fixed option lists that the UI's combo boxes bind to: one static
 * ObservableCollection of display strings per field, grouped by screen area. Each public property
 * fills its backing collection on its first read while that collection is empty, then returns that
 * same instance every time. So every caller shares one list per field and sees changes any other
 * caller makes to it. The Default* properties return element 0 through the public property, which
 * runs the fill first. All entries are built into the code, and none are loaded from elsewhere.
 */
using System.Collections.ObjectModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// The backing fields below are the only state held. There is no reset method, so a list
    /// changed by one screen stays changed for every later reader.
    /// </summary>
    public static class ComboBoxSources
    {
        #region 首页添加
        /// <summary>
        /// URL前缀
        /// </summary>
        private static ObservableCollection<string> schemaCollection = new ObservableCollection<string>();
        /// <summary>
        /// Returns the shared URL scheme list with "https" ahead of "http", so index 0 is https. No
        /// Default property exists for this list.
        /// </summary>
        public static ObservableCollection<string> SchemaCollection
        {
            get
            {
                // The list is filled only while it is empty. If a caller clears it, the next read
                // refills both entries. If a caller adds an item before the first read, the fill
                // is skipped and the list holds only that item.
                if (schemaCollection.Count == 0)
                {
                    schemaCollection.Add("https");
                    schemaCollection.Add("http");
                }
                return schemaCollection;
            }
        }
        #endregion 
        #region 商品管理
        /// <summary>
        /// 计价标识集合
        /// </summary>
        private static ObservableCollection<string> valuationCollection = new ObservableCollection<string>();
        /// <summary>
        /// 计价标识集合
        /// </summary>
        public static ObservableCollection<string> ValuationCollection
        {
            get
            {
                // Uses the same empty-check fill as SchemaCollection. The catch-all "全部" comes
                // first, followed by the per-piece and loose-weight selling modes.
                if (valuationCollection.Count == 0)
                {
                    valuationCollection.Add("全部");
                    valuationCollection.Add("计件销售");
                    valuationCollection.Add("散称销售");
                }
                return valuationCollection;
            }
        }
        /// <summary>
        /// 商品类型集合
        /// </summary>
        private static ObservableCollection<string> productTypeCollection = new ObservableCollection<string>();
        /// <summary>
        /// 商品类型集合
        /// </summary>
        public static ObservableCollection<string> ProductTypeCollection
        {
            get
            {
                // Uses the same fill rule and puts "全部" at index 0 as the match-all option,
                // followed by four concrete product kinds. Because there is no Default property,
                // each binding picks its own first item.
                if (productTypeCollection.Count == 0)
                {
                    productTypeCollection.Add("全部");
                    productTypeCollection.Add("标准商品");
                    productTypeCollection.Add("称重商品");
                    productTypeCollection.Add("无码商品");
                    productTypeCollection.Add("组合商品");
                }
                return productTypeCollection;
            }
        }
        /// <summary>
        /// 默认计价标识
        /// </summary>
        public static string DefaultValuation
        {
            get
            {
                // Reads through ValuationCollection rather than the field, so the fill runs before
                // indexing. With the built-in entries this returns "全部".
                return ValuationCollection[0];
            }
        }
        /// <summary>
        /// 商品种类集合
        /// </summary>
        private static ObservableCollection<string> goodTypeCollection = new ObservableCollection<string>();
        /// <summary>
        /// 商品种类集合
        /// </summary>
        public static ObservableCollection<string> GoodTypeCollection
        {
            get
            {
                // Uses the same fill rule, with "全部" first so that DefaultGoodType means no
                // category filter.
                if (goodTypeCollection.Count == 0)
                {
                    goodTypeCollection.Add("全部");
                    goodTypeCollection.Add("精品男装");
                    goodTypeCollection.Add("时尚女装");
                    goodTypeCollection.Add("新鲜蔬菜");
                    goodTypeCollection.Add("。。。");
                }
                return goodTypeCollection;
            }
        }
        /// <summary>
        /// 默认商品种类
        /// </summary>
        public static string DefaultGoodType
        {
            get
            {
                // Goes through the property so the list is filled before indexing, and returns
                // "全部".
                return GoodTypeCollection[0];
            }
        }
        /// <summary>
        /// 品牌集合
        /// </summary>
        private static ObservableCollection<string> brandCollection = new ObservableCollection<string>();
        /// <summary>
        /// 品牌集合
        /// </summary>
        public static ObservableCollection<string> BrandCollection
        {
            get
            {
                // Index 0 is "全部", so DefaultBrand applies no brand filter. The entries after it
                // are brand names.
                if (brandCollection.Count == 0)
                {
                    brandCollection.Add("全部");
                    brandCollection.Add("花花公子");
                    brandCollection.Add("耐克");
                    brandCollection.Add("阿迪达斯");
                    brandCollection.Add("李宁");
                    brandCollection.Add("。。。");
                }
                return brandCollection;
            }
        }
        /// <summary>
        /// 默认品牌
        /// </summary>
        public static string DefaultBrand
        {
            get
            {
                // Returns "全部" with the built-in entries, and the fill runs first because it reads
                // the public property.
                return BrandCollection[0];
            }
        }
        /// <summary>
        /// 排序方式集合
        /// </summary>
        private static ObservableCollection<string> sortCollection = new ObservableCollection<string>();
        /// <summary>
        /// 排序方式集合
        /// </summary>
        public static ObservableCollection<string> SortCollection
        {
            get
            {
                // Holds four orderings: ascending then descending on sellable stock, then the same
                // pair on update time.
                if (sortCollection.Count == 0)
                {
                    sortCollection.Add("按可售库存升序");
                    sortCollection.Add("按可售库存降序");
                    sortCollection.Add("按更新时间升序");
                    sortCollection.Add("按更新时间降序");
                }
                return sortCollection;
            }
        }
        /// <summary>
        /// 默认排序方式
        /// </summary>
        public static string DefaultSort
        {
            get
            {
                // Index 0 is sellable stock ascending, so that is the initial sort.
                return SortCollection[0];
            }
        }
        /// <summary>
        /// 检索类型集合
        /// </summary>
        private static ObservableCollection<string> caseCollection = new ObservableCollection<string>();
        /// <summary>
        /// 检索类型集合
        /// </summary>
        public static ObservableCollection<string> CaseCollection
        {
            get
            {
                // The order matches the KeywordType codes documented on SkuProductRequestModel, so
                // each entry's index equals that code. Barcode is 0, product code 1, name 2 and
                // short spelling 3.
                if (caseCollection.Count == 0)
                {
                    caseCollection.Add("商品条码");
                    caseCollection.Add("商品编码");
                    caseCollection.Add("品名");
                    caseCollection.Add("检索简拼");
                }
                return caseCollection;
            }
        }
        /// <summary>
        /// 默认检索类型
        /// </summary>
        public static string DefaultCase
        {
            get
            {
                // Returns the barcode search type, which is code 0 in that same numbering.
                return CaseCollection[0];
            }
        }
        /// <summary>
        /// 状态集合
        /// </summary>
        private static ObservableCollection<string> statusCollection = new ObservableCollection<string>();
        /// <summary>
        /// 状态集合
        /// </summary>
        public static ObservableCollection<string> StatusCollection
        {
            get
            {
                // Unlike the product filters, this list has no "全部" entry. Its three entries are
                // on sale, sold out and delisted.
                if (statusCollection.Count == 0)
                {
                    statusCollection.Add("在售中");
                    statusCollection.Add("已售完");
                    statusCollection.Add("已下架");
                }
                return statusCollection;
            }
        }
        /// <summary>
        /// 默认状态
        /// </summary>
        public static string DefaultStatus
        {
            get
            {
                // Because there is no match-all entry, the default is a concrete state, "在售中".
                return StatusCollection[0];
            }
        }
        /// <summary>
        /// 自定义分组集合
        /// </summary>
        private static ObservableCollection<string> specCollection = new ObservableCollection<string>();
        /// <summary>
        /// 自定义分组集合
        /// </summary>
        public static ObservableCollection<string> SpecCollection
        {
            get
            {
                // Holds only two custom groups, recommended and pinned.
                if (specCollection.Count == 0)
                {
                    specCollection.Add("推荐");
                    specCollection.Add("置顶");
                }
                return specCollection;
            }
        }
        /// <summary>
        /// 默认自定义分组
        /// </summary>
        public static string DefaultSpec
        {
            get
            {
                // Returns "推荐", the first of the two groups.
                return SpecCollection[0];
            }
        }
        #endregion
        #region 会员管理
        /// <summary>
        /// 储值卡集合
        /// </summary>
        private static ObservableCollection<string> rechargeCardCollection = new ObservableCollection<string>();
        /// <summary>
        /// 储值卡集合
        /// </summary>
        public static ObservableCollection<string> RechargeCardCollection
        {
            get
            {
                // The member wallet comes first and is what DefaultRechargeCard returns. The two
                // entries after it are named stored-value cards.
                if (rechargeCardCollection.Count == 0)
                {
                    rechargeCardCollection.Add("会员钱包");
                    rechargeCardCollection.Add("沃尔玛充值卡");
                    rechargeCardCollection.Add("沃尔玛充值卡1");
                }
                return rechargeCardCollection;
            }
        }
        /// <summary>
        /// 默认储值卡
        /// </summary>
        public static string DefaultRechargeCard
        {
            get
            {
                // Reads the property so the three entries exist before index 0 is taken.
                return RechargeCardCollection[0];
            }
        }
        #endregion

        #region 盘点模块
        /// <summary>
        /// 盘点方式集合
        /// </summary>
        private static ObservableCollection<string> sortMethodCollection = new ObservableCollection<string>();
        /// <summary>
        /// 盘点方式集合
        /// </summary>
        public static ObservableCollection<string> SortMethodCollection
        {
            get
            {
                // Lists four stocktaking scopes. Their positions line up with the mode codes
                // listed on StockTakingCreateRequestModel: 0 whole store, 1 category, 2 shelf, 3
                // single item. This list has no Default property.
                if (sortMethodCollection.Count == 0)
                {
                    sortMethodCollection.Add("按全店");
                    sortMethodCollection.Add("按品类");
                    sortMethodCollection.Add("按货柜");
                    sortMethodCollection.Add("按单品");
                }
                return sortMethodCollection;
            }
        }
        /// <summary>
        /// 盘点方式TextBox集合
        /// </summary>
        private static ObservableCollection<string> sortMethodTbCollection = new ObservableCollection<string>();
        /// <summary>
        /// 盘点方式TextBox集合
        /// </summary>
        public static ObservableCollection<string> SortMethodTbCollection
        {
            get
            {
                // Holds prompt labels paired by index with SortMethodCollection; for example,
                // index 2 "按货柜" pairs with "选择货柜：". Adding or reordering entries in one list
                // without the other breaks that pairing.
                if (sortMethodTbCollection.Count == 0)
                {
                    sortMethodTbCollection.Add("选择全店：");
                    sortMethodTbCollection.Add("选择品类：");
                    sortMethodTbCollection.Add("选择货柜：");
                    sortMethodTbCollection.Add("选择单品：");
                }
                return sortMethodTbCollection;
            }
        }
        /// <summary>
        /// 品类集合
        /// </summary>
        private static ObservableCollection<string> sortTypeCollection = new ObservableCollection<string>();
        /// <summary>
        /// 品类集合
        /// </summary>
        public static ObservableCollection<string> SortTypeCollection
        {
            get
            {
                // Each entry is a category path, parent and child written in one string joined by
                // " > ".
                if (sortTypeCollection.Count == 0)
                {
                    sortTypeCollection.Add("日用品 > 纸巾");
                    sortTypeCollection.Add("日用品 > 洗发水");
                    sortTypeCollection.Add("日用品 > 洗衣粉");
                    sortTypeCollection.Add("日用品 > 牙膏");
                }
                return sortTypeCollection;
            }
        }
        /// <summary>
        /// 默认品类
        /// </summary>
        public static string DefaultSortType
        {
            get
            {
                // Returns "日用品 > 纸巾", the first category path.
                return SortTypeCollection[0];
            }
        }
        /// <summary>
        /// 货柜集合
        /// </summary>
        private static ObservableCollection<string> sortSeatCollection = new ObservableCollection<string>();
        /// <summary>
        /// 货柜集合
        /// </summary>
        public static ObservableCollection<string> SortSeatCollection
        {
            get
            {
                // Holds four shelf codes in ascending order.
                if (sortSeatCollection.Count == 0)
                {
                    sortSeatCollection.Add("A10-01");
                    sortSeatCollection.Add("A10-02");
                    sortSeatCollection.Add("A10-03");
                    sortSeatCollection.Add("A10-04");
                }
                return sortSeatCollection;
            }
        }
        /// <summary>
        /// 默认货柜
        /// </summary>
        public static string DefaultSortSeat
        {
            get
            {
                // Returns "A10-01", the lowest shelf code in the list.
                return SortSeatCollection[0];
            }
        }
        /// <summary>
        /// 盘点方式集合
        /// </summary>
        private static ObservableCollection<string> sortingOrderMethodCollection = new ObservableCollection<string>();
        /// <summary>
        /// 盘点方式集合
        /// </summary>
        public static ObservableCollection<string> SortingOrderMethodCollection
        {
            get
            {
                // Holds two stocktaking entry modes, accumulate and overwrite.
                if (sortingOrderMethodCollection.Count == 0)
                {
                    sortingOrderMethodCollection.Add("累加盘点");
                    sortingOrderMethodCollection.Add("覆盖盘点");
                }
                return sortingOrderMethodCollection;
            }
        }
        /// <summary>
        /// 默认盘点方式
        /// </summary>
        public static string DefaultSortingOrderMethod
        {
            get
            {
                // Index 0 is "累加盘点", so accumulate is the initial mode.
                return SortingOrderMethodCollection[0];
            }
        }
        #endregion

        #region 发票集合
        /// <summary>
        /// 跟换退货原因集合
        /// </summary>
        private static ObservableCollection<string> changeReasonCollection = new ObservableCollection<string>();
        /// <summary>
        /// 退货原因集合
        /// </summary>
        public static ObservableCollection<string> ChangeReasonCollection
        {
            get
            {
                // Holds seven return reasons, with the seven-day no-reason return first.
                if (changeReasonCollection.Count == 0)
                {
                    changeReasonCollection.Add("七天无理由退货");
                    changeReasonCollection.Add("质量问题");
                    changeReasonCollection.Add("商品缺损");
                    changeReasonCollection.Add("买错商品");
                    changeReasonCollection.Add("尺码不合适");
                    changeReasonCollection.Add("颜色不合适");
                    changeReasonCollection.Add("商品过期");
                }
                return changeReasonCollection;
            }
        }
        /// <summary>
        /// 默认退货原因
        /// </summary>
        public static string DefaultChangeReason
        {
            get
            {
                // Reads the property so the list is filled first, then returns the seven-day
                // no-reason return.
                return ChangeReasonCollection[0];
            }
        }
        /// <summary>
        /// 仓库操作
        /// </summary>
        private static ObservableCollection<string> storeOpCollection = new ObservableCollection<string>();
        /// <summary>
        /// 仓库操作
        /// </summary>
        public static ObservableCollection<string> StoreOpCollection
        {
            get
            {
                // Holds two stock operations, stock-in and write-off.
                if (storeOpCollection.Count == 0)
                {
                    storeOpCollection.Add("入库");
                    storeOpCollection.Add("报损");
                }
                return storeOpCollection;
            }
        }
        /// <summary>
        /// 默认仓库操作类型
        /// </summary>
        public static string DefaultStoreOp
        {
            get
            {
                // Returns "入库", so stock-in is the initial operation.
                return StoreOpCollection[0];
            }
        }
        /// <summary>
        /// 打印机集合
        /// </summary>
        private static ObservableCollection<string> localPrinterCollection = new ObservableCollection<string>();
        /// <summary>
        /// 打印机集合
        /// </summary>
        public static ObservableCollection<string> LocalPrinterCollection
        {
            get
            {
                // Index 0 is the no-printer choice, ahead of three printer kinds. There is no
                // Default property for this list.
                if (localPrinterCollection.Count == 0)
                {
                    localPrinterCollection.Add("无打印机");
                    localPrinterCollection.Add("通用热敏打印机");
                    localPrinterCollection.Add("佳博打印机");
                    localPrinterCollection.Add("汉印打印机");
                }
                return localPrinterCollection;
            }
        }
        #endregion
        #region 订单管理


        /// <summary>
        /// 订单状态集合
        /// </summary>
        private static ObservableCollection<string> orderStateCollection = new ObservableCollection<string>();
        /// <summary>
        /// 订单状态类型集合
        /// </summary>
        public static ObservableCollection<string> OrderStateCollection
        {
            get
            {
                // Holds three payment states: unpaid, partly paid and completed. This list has no
                // "全部" entry and no Default property.
                if (orderStateCollection.Count == 0)
                {
                    orderStateCollection.Add("待付款");
                    orderStateCollection.Add("部分付款");
                    orderStateCollection.Add("已完成");
                }
                return orderStateCollection;
            }
        }


        /// <summary>
        /// 小订单状态（邮递）集合
        /// </summary>
        private static ObservableCollection<string> miniOrderMailStateCollection = new ObservableCollection<string>();
        /// <summary>
        /// 小订单状态（邮递）集合
        /// </summary>
        public static ObservableCollection<string> MiniOrderMailStateCollection
        {
            get
            {
                // Holds six mail-order states, with "全部" first and the two end states, completed
                // and cancelled, last.
                if (miniOrderMailStateCollection.Count == 0)
                {
                    miniOrderMailStateCollection.Add("全部");
                    miniOrderMailStateCollection.Add("待支付");
                    miniOrderMailStateCollection.Add("待发货");
                    miniOrderMailStateCollection.Add("待收货");
                    miniOrderMailStateCollection.Add("已完成");
                    miniOrderMailStateCollection.Add("已取消");
                }
                return miniOrderMailStateCollection;
            }
        }

        /// <summary>
        /// 小订单状态（自提）集合
        /// </summary>
        private static ObservableCollection<string> miniOrderSelfStateCollection = new ObservableCollection<string>();
        /// <summary>
        /// 小订单状态（自提）集合
        /// </summary>
        public static ObservableCollection<string> MiniOrderSelfStateCollection
        {
            get
            {
                // Mirrors the mail list but replaces its two shipping stages with one pickup
                // stage, so the lists do not line up by index. For example, index 2 is "待发货" in
                // the mail list and "待自提" here, and index 3 is "待收货" there and "已完成" here.
                if (miniOrderSelfStateCollection.Count == 0)
                {
                    miniOrderSelfStateCollection.Add("全部");
                    miniOrderSelfStateCollection.Add("待支付");
                    miniOrderSelfStateCollection.Add("待自提");
                    miniOrderSelfStateCollection.Add("已完成");
                    miniOrderSelfStateCollection.Add("已取消");
                }
                return miniOrderSelfStateCollection;
            }
        }

        /// <summary>
        /// 退货方式集合
        /// </summary>
        private static ObservableCollection<string> orderRefundMethodCollection = new ObservableCollection<string>();
        /// <summary>
        /// 退货方式集合
        /// </summary>
        public static ObservableCollection<string> OrderRefundMethodCollection
        {
            get
            {
                // Holds two refund routes: back along the original payment path, or in cash.
                if (orderRefundMethodCollection.Count == 0)
                {
                    orderRefundMethodCollection.Add("原路退回");
                    orderRefundMethodCollection.Add("现金退回");
                }
                return orderRefundMethodCollection;
            }
        }

        #endregion

        #region 设备管理
        /// <summary>
        /// 广告设备类型
        /// </summary>
        private static ObservableCollection<string> adTypeCollection = new ObservableCollection<string>();
        /// <summary>
        /// 广告设备类型
        /// </summary>
        public static ObservableCollection<string> AdTypeCollection
        {
            get
            {
                // Holds two customer-display device types: a second monitor, and a serial-port
                // ESC/POS display.
                if (adTypeCollection.Count == 0)
                {
                    adTypeCollection.Add("双显示屏（次屏顾显）");
                    adTypeCollection.Add("Esc-Pos电子显示屏（串口）");
                }
                return adTypeCollection;
            }
        }

        /// <summary>
        /// 订单来源集合
        /// </summary>
        private static ObservableCollection<string> orderSourceCollection = new ObservableCollection<string>();
        /// <summary>
        /// 订单来源集合
        /// </summary>
        public static ObservableCollection<string> OrderSouceCollection
        {
            get
            {
                // Holds two order origins: the cashier system and the mobile app.
                if (orderSourceCollection.Count == 0)
                {
                    orderSourceCollection.Add("收银系统");
                    orderSourceCollection.Add("移动APP");
                }
                return orderSourceCollection;
            }
        }

        /// <summary>
        /// 电子秤来源集合
        /// </summary>
        private static ObservableCollection<string> scaleSourceCollection = new ObservableCollection<string>();
        /// <summary>
        /// 电子秤来源集合
        /// </summary>
        public static ObservableCollection<string> ScaleSouceCollection
        {
            get
            {
                // Lists a single scale model, so a combo box bound here offers exactly one choice.
                if (scaleSourceCollection.Count == 0)
                {
                    scaleSourceCollection.Add("顶尖PBX电子秤");
                }
                return scaleSourceCollection;
            }
        }

        /// <summary>
        /// 纸张来源集合
        /// </summary>
        private static ObservableCollection<string> paperSourceCollection = new ObservableCollection<string>();
        /// <summary>
        /// 纸张来源集合
        /// </summary>
        public static ObservableCollection<string> PaperSouceCollection
        {
            get
            {
                // Holds two paper sizes: 58 receipt/label stock, and A4, which its own label
                // limits to order printing.
                if (paperSourceCollection.Count == 0)
                {
                    paperSourceCollection.Add("小票标签（58）");
                    paperSourceCollection.Add("A4（暂仅限下单打印）");
                }
                return paperSourceCollection;
            }
        }
        #endregion
    }
}
