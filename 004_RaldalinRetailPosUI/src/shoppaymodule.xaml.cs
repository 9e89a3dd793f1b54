/*
 * A WPF panel lets a cashier pay with a member's stored-value card. Select_Click looks up the
 * typed card number and keeps the card only if it is bound, usable at the logged-in store and
 * registered to the same mobile phone as the cart's current member; it then sets the CardInfo and
 * CardBalance dependency properties. Enter_Click requires a chosen card, returns to PayView and
 * hands the card Id to shopPay_CallBack. Cancel and Close only return to PayView. GetViews and
 * CurrentView place this panel inside PayLayout's regions.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// ShopPayModule.xaml 的交互逻辑
    /// </summary>
    public partial class ShopPayModule : UserControl
    {
        public ShopPayModule()
        {
            InitializeComponent();
            // Each time the panel loads, the input, the chosen card and displayed balance are
            // cleared and focus goes to the card number box.
            Loaded += (s, e) =>
            {
                TbCode.Text = "";
                CardInfo = null;
                this.CardBalance = 0;
                TbCode.Focus();
            };
        }
        /// <summary>
        /// Loaded does not reset PayAmount, so the amount given here stays until Set is called
        /// again.
        /// </summary>
        public void Set(decimal payAmount) {
            PayAmount = payAmount;
        }
        /// <summary>
        /// These dependency properties let the XAML bind to the chosen card, the amount and the
        /// balance; they default to null, 0 and 0.
        /// </summary>
        public static DependencyProperty CardInfoProperty = DependencyProperty.Register("CardInfo", typeof(MemberShipCardModel), typeof(ShopPayModule), new PropertyMetadata(null));

        public static DependencyProperty PayAmountProperty = DependencyProperty.Register("PayAmount", typeof(decimal), typeof(ShopPayModule), new PropertyMetadata(0M));

        public static DependencyProperty CardBalanceProperty = DependencyProperty.Register("CardBalance", typeof(decimal), typeof(ShopPayModule), new PropertyMetadata(0M));

        /// <summary>
        /// Receives the chosen card's Id when Enter is pressed; if nothing assigned it, Enter only
        /// navigates back.
        /// </summary>
        internal Action<long> shopPay_CallBack;

        public MemberShipCardModel CardInfo
        {
            get { return (MemberShipCardModel)GetValue(CardInfoProperty); }
            set { SetValue(CardInfoProperty, value); }
        }
        public decimal PayAmount
        {
            get { return (decimal)GetValue(PayAmountProperty); }
            set { SetValue(PayAmountProperty, value); }
        }
        public decimal CardBalance
        {
            get { return (decimal)GetValue(CardBalanceProperty); }
            set { SetValue(CardBalanceProperty, value); }
        }
        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            if (CardInfo == null)
            {
                MessageCenter.ShowCautionMessage("请先查询会员卡");
                TbCode.Focus();
                return;
            }
       
            // Navigation runs before the callback, so the callback runs after PayView has been
            // requested.
            NavService.NavigateToPage<PayView>(true);
            shopPay_CallBack?.Invoke(CardInfo.Id);

        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {

            NavService.NavigateToPage<PayView>(true);

        }

        private void Close_Click(object sender, EventArgs e)
        {

            NavService.NavigateToPage<PayView>(true);
        }
        private void Select_Click(object sender, RoutedEventArgs e)
        {
        
            if (string.IsNullOrEmpty(TbCode.Text))
            {
                MessageCenter.ShowCautionMessage("卡号不能为空");
                return;
            }
              
            // A new lookup drops the card chosen before it, so a refused one leaves none.
            CardInfo = null;
            // A null result and an unsuccessful one are both handled by the not-found branch
            // below.
            var result = Api.MemberService.FindMemberShipCardByCardNo(TbCode.Text);
            if (result != null && result.Successed)
            {
                var model = result.Data;
                if (model.BindingState == EMemberShipCardBindingState.NoBinding)//判断卡是否绑定
                {
                    MessageCenter.ShowCautionMessage("该卡未绑定。");
                    TbCode.Text = "";
                    TbCode.Focus();
                    return;
                }
                // StoreIds holds strings, so the current store's Id is converted with ToString
                // before the lookup; for example, store 12 matches only the entry "12".
                if (!model.StoreIds.Contains(Api.LoginService.CurrentLoginUserInfo.Store.Id.ToString()))//把门店
                {
                    MessageCenter.ShowCautionMessage("该卡不能用于本门店。");
                    TbCode.Text = "";
                    TbCode.Focus();
                    return;
                }
                // The card's phone must equal that of the member already on the shopping cart, so
                // one member cannot pay with another's card.
                if (model.MobilePhone != Api.OrderService.CurrentShoppingCartInfoModel.CurrentMemberInfo.MobilePhone)
                {
                    MessageCenter.ShowCautionMessage("该卡不能使用");
                    TbCode.Text = "";
                    TbCode.Focus();
                    return;
                }
                model = result.Data;
                CardInfo = model;
                // The balance is copied into its own property for display; the next Loaded resets
                // it to 0.
                CardBalance = CardInfo.CardBalance;
            }
            else
            {
                MessageCenter.ShowCautionMessage("找不到指定会员卡");
                TbCode.Text = "";
                TbCode.Focus();
            }
        }
        /// <summary>
        /// The layout view for PayRegion comes first, then this panel for the PayContent region
        /// inside it.
        /// </summary>
        public static object[] GetViews()
        {
            return (new object[] {
                new RegionView<PayLayout>("PayRegion","PayLayout"),CurrentView()
            });
        }
        public static object CurrentView()
        {
            return new RegionView<ShopPayModule>("PayContent", "ShopPayModule");
        }
    }
}
