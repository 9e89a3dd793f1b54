/*
 * Shows one order change as a list row: order id, creation time, name, item count, member name,
 * amount, status, product thumbnails and the order model, each as a dependency property that the
 * XAML binds to. Every text value is a string, so numbers and times must be formatted before they
 * are set. The row's three buttons all lead to the same change-detail page.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.RetailPos.Style;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderChangeListItem.xaml 的交互逻辑
    /// </summary>
    public partial class OrderChangeListItem : UserControl
    {
        public OrderChangeListItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Until they are set, OrderId, CreateTime, ChangeName, GoodCount and ChangeAmount show
        /// their registered default texts rather than empty strings.
        /// </summary>
        public static DependencyProperty OrderIdProperty = DependencyProperty.Register("OrderId", typeof(string), typeof(OrderChangeListItem), new PropertyMetadata("订单号"));

        public string OrderId
        {
            get { return (string)GetValue(OrderIdProperty); }
            set { SetValue(OrderIdProperty, value); }
        }

        public static DependencyProperty CreateTimeProperty = DependencyProperty.Register("CreateTime", typeof(string), typeof(OrderChangeListItem), new PropertyMetadata("创建时间"));

        public string CreateTime
        {
            get { return (string)GetValue(CreateTimeProperty); }
            set { SetValue(CreateTimeProperty, value); }
        }

        public static DependencyProperty ChangeNameProperty = DependencyProperty.Register("ChangeName", typeof(string), typeof(OrderChangeListItem), new PropertyMetadata("ChangeName"));

        public string ChangeName
        {
            get { return (string)GetValue(ChangeNameProperty); }
            set { SetValue(ChangeNameProperty, value); }
        }

        public static DependencyProperty GoodCountProperty = DependencyProperty.Register("GoodCount", typeof(string), typeof(OrderChangeListItem), new PropertyMetadata("商品数量"));

        public string GoodCount
        {
            get { return (string)GetValue(GoodCountProperty); }
            set { SetValue(GoodCountProperty, value); }
        }

        /// <summary>
        /// MemberName and Status default to the empty string, so a row without a member or a status
        /// shows nothing in those places.
        /// </summary>
        public static DependencyProperty MemberNameProperty = DependencyProperty.Register("MemberName", typeof(string), typeof(OrderChangeListItem), new PropertyMetadata(""));

        public string MemberName
        {
            get { return (string)GetValue(MemberNameProperty); }
            set { SetValue(MemberNameProperty, value); }
        }

        public static DependencyProperty ChangeAmountProperty = DependencyProperty.Register("ChangeAmount", typeof(string), typeof(OrderChangeListItem), new PropertyMetadata("ChangeAmount"));

        public string ChangeAmount
        {
            get { return (string)GetValue(ChangeAmountProperty); }
            set { SetValue(ChangeAmountProperty, value); }
        }

        public static DependencyProperty StatusProperty = DependencyProperty.Register("Status", typeof(string), typeof(OrderChangeListItem), new PropertyMetadata(""));

        public string Status
        {
            get { return (string)GetValue(StatusProperty); }
            set { SetValue(StatusProperty, value); }
        }

        /// <summary>
        /// The default list is one BindingList created at registration. It is shared by every item
        /// that never sets ThumbList, so thumbnails added to that default appear in all such rows.
        /// </summary>
        public static DependencyProperty ThumbListProperty = DependencyProperty.Register("ThumbList", typeof(BindingList<BitmapImage>), typeof(OrderChangeListItem), new PropertyMetadata(new BindingList<BitmapImage>()));

        public BindingList<BitmapImage> ThumbList
        {
            get { return (BindingList<BitmapImage>)GetValue(ThumbListProperty); }
            set { SetValue(ThumbListProperty, value); }
        }

        /// <summary>
        /// Like ThumbList, the default OrderModel is a single instance shared by every item whose
        /// ModelOrder is not set.
        /// </summary>
        public static DependencyProperty ModelOrderProperty = DependencyProperty.Register("ModelOrder", typeof(OrderModel), typeof(OrderChangeListItem), new PropertyMetadata(new OrderModel()));

        public OrderModel ModelOrder
        {
            get { return (OrderModel)GetValue(ModelOrderProperty); }
            set { SetValue(ModelOrderProperty, value); }
        }

        private void Detail_Click(object sender, RoutedEventArgs e)
        {
            // The detail, refund and change buttons each navigate to OrderChangeInfoView without
            // handing it OrderId or ModelOrder.
            NavService.NavigateToPage<OrderChangeInfoView>();
        }

        private void Refund_Click(object sender, RoutedEventArgs e)
        {
            // This has the same target as the detail button, and no refund-specific page or data
            // is passed.
            NavService.NavigateToPage<OrderChangeInfoView>();
        }

        private void Change_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<OrderChangeInfoView>();
        }
    }
}
