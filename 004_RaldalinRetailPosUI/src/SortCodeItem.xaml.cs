/*
 * Product tile control that shows an item's name, code, unit, spec, price, image and two flags
 * through dependency properties. It reports a press of its add action through the AddClick event.
 * ProductInfo carries a whole StockTakingDetail record beside the separately set display fields.
 * Nothing here derives one from the other, so callers set each one they need. Add_Click raises
 * AddClick with the control itself as sender, so subscribers read the chosen item from that
 * control's properties, such as ProductInfo.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Raldalin.RetailPos.Interface;
using Raldalin.RetailPos.Common.Response;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// SortCodeItem.xaml 的交互逻辑
    /// </summary>
    public partial class SortCodeItem : UserControl
    {
        #region DependencyProperty
        /// <summary>
        /// ProductInfo defaults to null, so a subscriber reading it before any assignment gets
        /// null.
        /// </summary>
        public static DependencyProperty ProductInfoProperty = DependencyProperty.Register("ProductInfo", typeof(StockTakingDetail), typeof(SortCodeItem), new PropertyMetadata(null));
        public static DependencyProperty GoodNameProperty = DependencyProperty.Register("GoodName", typeof(string), typeof(SortCodeItem), new PropertyMetadata("商品名称"));
        public static DependencyProperty GoodCodeProperty = DependencyProperty.Register("GoodCode", typeof(string), typeof(SortCodeItem), new PropertyMetadata("商品条码"));
        public static DependencyProperty UnitProperty = DependencyProperty.Register("Unit", typeof(string), typeof(SortCodeItem), new PropertyMetadata("单位"));
        public static DependencyProperty SpecProperty = DependencyProperty.Register("Spec", typeof(string), typeof(SortCodeItem), new PropertyMetadata("规格"));
        /// <summary>
        /// The default must be a decimal literal such as 0.00M; an int 0 here would not match the
        /// registered decimal type, and registration would fail.
        /// </summary>
        public static DependencyProperty UnitPriceProperty = DependencyProperty.Register("UnitPrice", typeof(decimal), typeof(SortCodeItem), new PropertyMetadata(0.00M));
        /// <summary>
        /// ImageHelper.DefaultProductImage is read once, when the static fields are initialized.
        /// Every instance then shares that same default image object until its GoodImage is set.
        /// </summary>
        public static DependencyProperty GoodImageProperty = DependencyProperty.Register("GoodImage", typeof(ImageSource), typeof(SortCodeItem), new PropertyMetadata(ImageHelper.DefaultProductImage));
        /// <summary>
        /// Both flags start false, so a tile shows as neither weighed nor on promotion unless a
        /// caller sets them.
        /// </summary>
        public static DependencyProperty IsWeightProperty = DependencyProperty.Register("IsWeight", typeof(bool), typeof(SortCodeItem), new PropertyMetadata(false));
        public static DependencyProperty IsDiscountProperty = DependencyProperty.Register("IsDiscount", typeof(bool), typeof(SortCodeItem), new PropertyMetadata(false));

        #endregion

        /// <summary>
        /// Raised only from Add_Click, with this control as sender and null event args.
        /// </summary>
        public event EventHandler AddClick;

        public StockTakingDetail ProductInfo
        {
            set
            {
                this.SetValue(ProductInfoProperty, value);
            }
            get
            {
                // The cast returns null when the property is unset, because the registered default
                // is null.
                return (StockTakingDetail)this.GetValue(ProductInfoProperty);
            }
        }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodName
        {
            set
            {
                this.SetValue(GoodNameProperty, value);
            }
            get
            {
                return (string)this.GetValue(GoodNameProperty);
            }
        }

        /// <summary>
        /// 商品条码
        /// </summary>
        public string GoodCode
        {
            set
            {
                this.SetValue(GoodCodeProperty, value);
            }
            get
            {
                return (string)this.GetValue(GoodCodeProperty);
            }
        }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit
        {
            set
            {
                this.SetValue(UnitProperty, value);
            }
            get
            {
                return (string)this.GetValue(UnitProperty);
            }
        }

        /// <summary>
        /// 规格
        /// </summary>
        public string Spec
        {
            set
            {
                this.SetValue(SpecProperty, value);
            }
            get
            {
                return (string)this.GetValue(SpecProperty);
            }
        }

        /// <summary>
        /// 商品单价
        /// </summary>
        public decimal UnitPrice
        {
            set
            {
                this.SetValue(UnitPriceProperty, value);
            }
            get
            {
                return (decimal)this.GetValue(UnitPriceProperty);
            }
        }

        /// <summary>
        /// 商品图片
        /// </summary>
        public ImageSource GoodImage
        {
            set
            {
                this.SetValue(GoodImageProperty, value);
            }
            get
            {
                return (ImageSource)this.GetValue(GoodImageProperty);
            }
        }

        /// <summary>
        /// 按重量销售
        /// </summary>
        public bool IsWeight
        {
            set
            {
                this.SetValue(IsWeightProperty, value);
            }
            get
            {
                return (bool)this.GetValue(IsWeightProperty);
            }
        }

        /// <summary>
        /// 参加促销
        /// </summary>
        public bool IsDiscount
        {
            set
            {
                this.SetValue(IsDiscountProperty, value);
            }
            get
            {
                return (bool)this.GetValue(IsDiscountProperty);
            }
        }

        public SortCodeItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Routed-event handler that converts the inner click into the control's own AddClick
        /// notification.
        /// </summary>
        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // When no handler is subscribed the event field is null, and invoking it would throw;
            // this check skips raising in that case.
            if (AddClick != null)
            {
                // Passes null rather than EventArgs.Empty, so handlers must not dereference their
                // second argument.
                AddClick(this, null);
            }
        }
    }
}
