/*
 * Displays one line of a shopping cart or order: goods name, barcode, quantity and amount as
 * strings bound from XAML. The model constructor formats the numbers once; after that, nothing
 * ties the control back to the model.
 */
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Interface;
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderSubItem.xaml 的交互逻辑
    /// </summary>
    public partial class OrderSubItem : UserControl
    {
        /// <summary>
        /// Each default is a placeholder label that shows only when the parameterless constructor
        /// is used.
        /// </summary>
        public static DependencyProperty GoodNameProperty = DependencyProperty.Register("GoodName"
            , typeof(string), typeof(OrderSubItem)
            , new PropertyMetadata("商品名称"));

        public static DependencyProperty GoodNumProperty = DependencyProperty.Register("GoodNum"
            , typeof(string), typeof(OrderSubItem)
            , new PropertyMetadata("商品数量"));

        public static DependencyProperty GoodCodeProperty = DependencyProperty.Register("GoodCode"
            , typeof(string), typeof(OrderSubItem)
            , new PropertyMetadata("商品条码"));

        public static DependencyProperty GoodMoneyProperty = DependencyProperty.Register("GoodMoney"
             , typeof(string), typeof(OrderSubItem)
             , new PropertyMetadata("商品金额"));
        public OrderSubItem()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// shoppingCartListModel must not be null, since all four fields are read from it directly.
        /// </summary>
        public OrderSubItem(ShoppingCartListModel shoppingCartListModel) : this()
        {
            this.GoodName = shoppingCartListModel.GoodName;
            this.GoodCode = shoppingCartListModel.BarCode;
            // "f2" always gives two decimals in the current culture, so 3 becomes "3.00" and 1.255
            // rounds to two places.
            this.GoodNum = shoppingCartListModel.Num.ToString("f2");
            // GoodMoney is taken from Price as it is, not multiplied by Num: with Num 2 and Price
            // 5, it shows "5.00".
            this.GoodMoney = shoppingCartListModel.Price.ToString("f2");
        }
        public string GoodName
        {
            get { return (string)GetValue(GoodNameProperty); }
            set { SetValue(GoodNameProperty, value); }
        }
        public string GoodNum
        {
            get { return (string)GetValue(GoodNumProperty); }
            set { SetValue(GoodNumProperty, value); }
        }
        public string GoodCode
        {
            get { return (string)GetValue(GoodCodeProperty); }
            set { SetValue(GoodCodeProperty, value); }
        }
        public string GoodMoney
        {
            get { return (string)GetValue(GoodMoneyProperty); }
            set { SetValue(GoodMoneyProperty, value); }
        }
    }
}
