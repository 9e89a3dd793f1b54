/*
 * A WPF user control that shows one promotional repurchase product and lets the user step its
 * quantity up or down. The product constructor copies fields from the DTO into dependency
 * properties that the markup can bind to. The plus and minus handlers keep Qty between zero and
 * the DTO's limit, and report each accepted change through item_CallBack. Long names are shortened
 * when they wrap past two lines.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 再次购买促销活动商品框
    /// </summary>
    public partial class ReBuyCatalogItem : UserControl
    {

        /// <summary>
        /// Called with the SKU code, SKU id and new quantity after each accepted change. When it is
        /// null, changes are not reported.
        /// </summary>
        internal Action<string, long, int> item_CallBack;

        public ReBuyCatalogItem()
        {
            InitializeComponent();
        }

        #region 依赖属性

        /// <summary>
        /// The click handlers read the limit and SKU fields from ProductInfo. The parameterless
        /// constructor leaves it null, so it must be set before the buttons are used.
        /// </summary>
        public static DependencyProperty ProductInfoProperty =
            DependencyProperty.Register("ProductInfo", typeof(PromotionChangeBuyProductDto), typeof(ReBuyCatalogItem), new PropertyMetadata(null));

        public static DependencyProperty ProductSkuInfoProperty =
           DependencyProperty.Register("ProductSkuInfo", typeof(ProductSkuListModel), typeof(ReBuyCatalogItem), new PropertyMetadata(null));

        /// <summary>
        /// These defaults are placeholder texts, shown until a product assigns real values.
        /// </summary>
        public static DependencyProperty GoodNameProperty =
            DependencyProperty.Register("GoodName", typeof(string), typeof(ReBuyCatalogItem), new PropertyMetadata("商品名称"));

        public static DependencyProperty GoodCodeProperty =
            DependencyProperty.Register("GoodCode", typeof(string), typeof(ReBuyCatalogItem), new PropertyMetadata("商品条码"));

        public static DependencyProperty UnitPriceProperty =
            DependencyProperty.Register("UnitPrice", typeof(decimal), typeof(ReBuyCatalogItem), new PropertyMetadata(0M));

        public static DependencyProperty GoodImageProperty =
            DependencyProperty.Register("GoodImage", typeof(ImageSource), typeof(ReBuyCatalogItem), new PropertyMetadata(ImageHelper.DefaultProductImage));

        public static DependencyProperty QtyProperty =
            DependencyProperty.Register("Qty", typeof(int), typeof(ReBuyCatalogItem), new PropertyMetadata(0));

        public PromotionChangeBuyProductDto ProductInfo
        {
            set { SetValue(ProductInfoProperty, value); }
            get { return (PromotionChangeBuyProductDto)GetValue(ProductInfoProperty); }
        }

        public ProductSkuListModel ProductSkuInfo
        {
            set { SetValue(ProductSkuInfoProperty, value); }
            get { return (ProductSkuListModel)GetValue(ProductSkuInfoProperty); }
        }

        public string GoodName
        {
            set { SetValue(GoodNameProperty, value); }
            get { return (string)GetValue(GoodNameProperty); }
        }

        public string GoodCode
        {
            set { SetValue(GoodCodeProperty, value); }
            get { return (string)GetValue(GoodCodeProperty); }
        }

        public decimal UnitPrice
        {
            set { SetValue(UnitPriceProperty, value); }
            get { return (decimal)GetValue(UnitPriceProperty); }
        }


        public ImageSource GoodImage
        {
            set { SetValue(GoodImageProperty, value); }
            get { return (ImageSource)GetValue(GoodImageProperty); }
        }


        public int Qty
        {
            set { SetValue(QtyProperty, value); }
            get { return (int)GetValue(QtyProperty); }
        }

        #endregion

        #region

        public ReBuyCatalogItem(PromotionChangeBuyProductDto productModel)
            : this()
        {
            ProductInfo = productModel;
            GoodName = productModel.productName;
            GoodCode = productModel.productCode;
            // Formatting with "f2" and parsing the result back fixes the price to two decimals, so
            // 3.14159 becomes 3.14.
            UnitPrice = decimal.Parse(productModel.changePrice.ToString("f2"));
            GoodImage = ImageHelper.GetRemoteImage(productModel.imageUrl, null);
            Qty = productModel.productNum;
        }

        #endregion

        #region 增加数量
        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // Qty may not exceed limitNum. For example, with limitNum 2 and Qty 2, a click shows
            // the caution and returns, with no change and no callback.
            if (Qty >= ProductInfo.limitNum)
            {
                MessageCenter.ShowCautionMessage("活动商品限购"+ProductInfo.limitNum+"件");
                return;
            };
            Qty++;
            

            // The callback runs after the increment, so it receives the new value.
            if (item_CallBack != null)
            {
                item_CallBack(this.ProductInfo.productSkuCode, ProductInfo.productSkuId, Qty);
            }
            
        }
        #endregion

        //显示前2行，超出部分用省略号表示
        private void TbGoodName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // LineCount above 2 means the name wraps onto a third line. Setting Text raises
            // TextChanged again, so this handler repeats until the text fits on two lines.
            if (TbGoodName.LineCount > 2)
            {

                // Each pass drops four characters and appends three, which makes the text one
                // character shorter per pass.
                TbGoodName.Text = TbGoodName.Text.Substring(0, TbGoodName.Text.Length - 4) + "...";

            }
        }

        #region 减少数量
        private void Sub_Click(object sender, RoutedEventArgs e)
        {
            // Qty never drops below zero. At zero the click does nothing and no callback fires.
            if (Qty > 0)
            {
                Qty--;
                if (item_CallBack != null)
                {
                    item_CallBack(this.ProductInfo.productSkuCode, ProductInfo.productSkuId, Qty);
                }
            }
        }
        #endregion
    }
}
