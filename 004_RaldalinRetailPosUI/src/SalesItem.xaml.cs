/*
 * Displays one shopping guide as a clickable card. The model constructor turns the guide's name,
 * account and id into display strings and keeps the model in ShoppGuideInfo. Enter makes that
 * guide the cart's current guide, raises the sales-updated notice and opens PayNullView. This is
 * the same path NoSalesItem takes with a null guide.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// SalesItem.xaml 的交互逻辑
    /// </summary>
    public partial class SalesItem : UserControl
    {
        /// <summary>
        /// This holds the model that Enter hands to the cart service; a card built without the
        /// model constructor passes null.
        /// </summary>
        public static DependencyProperty ShoppGuideInfoProperty = DependencyProperty.Register("ShoppGuideInfo"
            , typeof(ShoppingGuideListResponseModel), typeof(SalesItem)
            , new PropertyMetadata(null));

        /// <summary>
        /// The three string defaults are placeholder labels that the model constructor replaces.
        /// </summary>
        public static DependencyProperty SalesNameProperty = DependencyProperty.Register("SalesName"
            , typeof(string), typeof(SalesItem)
            , new PropertyMetadata("导购员姓名"));

        public static DependencyProperty SalesNoProperty = DependencyProperty.Register("SalesNo"
            , typeof(string), typeof(SalesItem)
            , new PropertyMetadata("导购员工号"));

        public static DependencyProperty SalesIdProperty = DependencyProperty.Register("SalesId"
            , typeof(string), typeof(SalesItem)
            , new PropertyMetadata("导购员id"));

        /// <summary>
        /// The default image is looked up once, when this class's static fields are first set up,
        /// so Application.Current must exist by then. FindResource throws if the key is missing,
        /// and the as-cast yields null if the resource is not a BitmapImage. Every instance shares
        /// that one default until SalesImage is set.
        /// </summary>
        public static DependencyProperty SalesImageProperty = DependencyProperty.Register("SalesImage"
            , typeof(ImageSource), typeof(SalesItem)
            , new PropertyMetadata(Application.Current.FindResource("Images.Demo.Sales.Default") as BitmapImage));

        public SalesItem()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// guide must not be null. Account and Id are turned into display strings, while the full model
        /// is kept in ShoppGuideInfo. SalesImage keeps its default.
        /// </summary>
        public SalesItem(ShoppingGuideListResponseModel guide) : this()
        {
            // Stored first, so that Enter can reach the full model later.
            this.ShoppGuideInfo = guide;
            this.SalesName = guide.UserName;
            // Account and Id are converted with ToString in the current culture.
            this.SalesNo = guide.Account.ToString();
            this.SalesId = guide.Id.ToString();
        }
        public ShoppingGuideListResponseModel ShoppGuideInfo
        {
            get { return (ShoppingGuideListResponseModel)GetValue(ShoppGuideInfoProperty); }
            set { SetValue(ShoppGuideInfoProperty, value); }
        }
        public string SalesName
        {
            get { return (string)GetValue(SalesNameProperty); }
            set { SetValue(SalesNameProperty, value); }
        }
        public string SalesNo
        {
            get { return (string)GetValue(SalesNoProperty); }
            set { SetValue(SalesNoProperty, value); }
        }
        public string SalesId
        {
            get { return (string)GetValue(SalesIdProperty); }
            set { SetValue(SalesIdProperty, value); }
        }
        public ImageSource SalesImage
        {
            get { return (ImageSource)GetValue(SalesImageProperty); }
            set { SetValue(SalesImageProperty, value); }
        }
        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            // Replaces any guide chosen earlier; NoSalesItem stores null here instead.
            Api.ShoppingCartService.CurrentGuideInfo = ShoppGuideInfo;

            // Raised after the assignment, so listeners read the newly chosen guide.
            ErpEventCenter.SetCurrentSalesUpdated();
            NavService.NavigateToPage<PayNullView>();
        }
    }
}
