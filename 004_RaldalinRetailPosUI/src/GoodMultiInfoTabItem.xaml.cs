/*
 * Defines a WPF user control that holds five text values, SeatId, GoodQty, UpdateTime, UpdateOp
 * and RetailPrice, as dependency properties so they can be set from code or bound in markup. Each
 * public property is only a wrapper that reads and writes its registered key through GetValue and
 * SetValue, so the values live in the dependency property store and not in fields.
 */
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// GoodMultiInfoTabItem.xaml 的交互逻辑
    /// </summary>
    public partial class GoodMultiInfoTabItem : UserControl
    {
        public GoodMultiInfoTabItem()
        {
            // Loads the control's markup; it has to run before any element declared there is
            // touched.
            InitializeComponent();
        }

        /// <summary>
        /// 座次号
        /// </summary>
        public static DependencyProperty SeatIdProperty = DependencyProperty.Register("SeatId", typeof(string), typeof(GoodMultiInfoTabItem), new PropertyMetadata("SeatId"));
        /// <summary>
        /// Until assigned, reads return the default from its metadata, which is the text "SeatId"
        /// itself; the other four properties here follow the same pattern, each defaulting to its
        /// own name.
        /// </summary>
        public string SeatId
        {
            get { return (string)GetValue(SeatIdProperty); }
            set { SetValue(SeatIdProperty, value); }
        }

        /// <summary>
        /// 商品数量
        /// </summary>
        public static DependencyProperty GoodQtyProperty = DependencyProperty.Register("GoodQty", typeof(string), typeof(GoodMultiInfoTabItem), new PropertyMetadata("GoodQty"));
        public string GoodQty
        {
            get { return (string)GetValue(GoodQtyProperty); }
            set { SetValue(GoodQtyProperty, value); }
        }

        /// <summary>
        /// 更新时间
        /// </summary>
        public static DependencyProperty UpdateTimeProperty = DependencyProperty.Register("UpdateTime", typeof(string), typeof(GoodMultiInfoTabItem), new PropertyMetadata("UpdateTime"));
        public string UpdateTime
        {
            get { return (string)GetValue(UpdateTimeProperty); }
            set { SetValue(UpdateTimeProperty, value); }
        }

        /// <summary>
        /// 更新员工
        /// </summary>
        public static DependencyProperty UpdateOpProperty = DependencyProperty.Register("UpdateOp", typeof(string), typeof(GoodMultiInfoTabItem), new PropertyMetadata("UpdateOp"));
        public string UpdateOp
        {
            get { return (string)GetValue(UpdateOpProperty); }
            set { SetValue(UpdateOpProperty, value); }
        }

        /// <summary>
        /// 价格
        /// </summary>
        public static DependencyProperty RetailPriceProperty = DependencyProperty.Register("RetailPrice", typeof(string), typeof(GoodMultiInfoTabItem), new PropertyMetadata("RetailPrice"));
        public string RetailPrice
        {
            get { return (string)GetValue(RetailPriceProperty); }
            set { SetValue(RetailPriceProperty, value); }
        }
    }
}
