/*
 * Builds a recharge request for the current member and passes it to the payment page. The recharge
 * target is a selected card: either the member's own wallet or one of their recharge cards. On
 * load, GetData fills the card combo box and the list of recharge activity tiles. The amount can
 * be typed, or set by clicking a tile, which also fills DiscountMoney and RechargeActivityNo.
 * Focusing the amount box clears that activity choice. Enter_Click validates the amount and the
 * selected card, fills CreateRechargeOrderRequestModel, navigates to PayRechargeView and calls Set
 * on it with the request and the gift amount.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Request;
using Raldalin.RetailPos.Common.Response;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.RetailPos.Style;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 会员储值
    /// </summary>
    public partial class MemberCardRechargeView : UserControl
    {
        /// <summary>
        /// Enter_Click overwrites this with the combo box's selected card. Loaded resets it to an
        /// empty model.
        /// </summary>
        MemberShipCardModel CurrentMemberShipCard = new MemberShipCardModel();

        public MemberCardRechargeView()
        {
            InitializeComponent();
            // The activity fields are reset before GetData runs. GetData then sets RechargeMoney
            // to 0 and the amount text to "0".
            this.Loaded += (s, e) =>
            {
                CurrentMemberShipCard = new MemberShipCardModel();
                RechargeActivityNo = "";
                DiscountMoney = 0;
                MoneyDecimal.Amount = "";
                MoneyDecimal.TbMoney.Focus();
                MoneyDecimal.TbMoney.SelectAll();
                GetData();
                IsAlive = true;
            };

            this.Unloaded += (s, e) =>
            {
                IsAlive = false;
            };

            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Cancel_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        #region 依赖属性

        /// <summary>
        /// The default value in the metadata is a single collection object. Every view that never
        /// assigns CardCollection uses that same list, so Clear and Add in GetCardCollection act on
        /// it.
        /// </summary>
        public static DependencyProperty CardCollectionProperty = DependencyProperty.Register("CardCollection", typeof(ObservableCollection<MemberShipCardModel>), typeof(MemberCardRechargeView), new PropertyMetadata(new ObservableCollection<MemberShipCardModel>()));
        /// <summary>
        /// 会员卡列表
        /// </summary>
        public ObservableCollection<MemberShipCardModel> CardCollection
        {
            get { return (ObservableCollection<MemberShipCardModel>)GetValue(CardCollectionProperty); }
            set { SetValue(CardCollectionProperty, value); }
        }


        public static DependencyProperty ActivityCollectionProperty = DependencyProperty.Register("ActivityCollection", typeof(ObservableCollection<RechargeActivityModel>), typeof(MemberCardRechargeView), new PropertyMetadata(new ObservableCollection<RechargeActivityModel>()));
        /// <summary>
        /// 充值活动列表
        /// </summary>
        public ObservableCollection<RechargeActivityModel> ActivityCollection
        {
            get { return (ObservableCollection<RechargeActivityModel>)GetValue(ActivityCollectionProperty); }
            set { SetValue(ActivityCollectionProperty, value); }
        }


        public static DependencyProperty RechargeMoneyProperty = DependencyProperty.Register("RechargeMoney", typeof(decimal), typeof(MemberCardRechargeView), new PropertyMetadata(0M));
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal RechargeMoney
        {
            get { return (decimal)GetValue(RechargeMoneyProperty); }
            set { SetValue(RechargeMoneyProperty, decimal.Parse(value.ToString("f2"))); }
        }

        public static DependencyProperty DiscountMoneyProperty = DependencyProperty.Register("DiscountMoney", typeof(decimal), typeof(MemberCardRechargeView), new PropertyMetadata(0M));
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal DiscountMoney
        {
            get { return (decimal)GetValue(DiscountMoneyProperty); }
            set { SetValue(DiscountMoneyProperty, value); }
        }

        public static DependencyProperty RechargeActivityNoProperty = DependencyProperty.Register("RechargeActivityNo", typeof(string), typeof(MemberCardRechargeView), new PropertyMetadata(""));
        /// <summary>
        /// 充值活动编码
        /// </summary>
        public string RechargeActivityNo
        {
            get { return (string)GetValue(RechargeActivityNoProperty); }
            set { SetValue(RechargeActivityNoProperty, value); }
        }
        #endregion

        /// <summary>
        /// Both lists are reloaded on every load, then the amount is reset to zero so nothing from
        /// a previous visit carries over.
        /// </summary>
        private void GetData()
        {
            GetCardCollection();
            GetCardItems();
            RechargeMoney = 0;
            MoneyDecimal.Amount = "0";
        }
        /// <summary>
        /// 获取充值卡列表
        /// </summary>
        private void GetCardCollection()
        {
            // The list is emptied first, so a failed request leaves no stale cards behind.
            CardCollection.Clear();
            var request = new GetMemberCardListRequestModel
            {
                CompanyId = Api.LoginService.CurrentLoginUserInfo.CompanyId,
                MemberId = Api.MemberService.CurrentMemberInfo.Id,
                StoreId = Api.LoginService.CurrentLoginUserInfo.Store.Id,
                CardType = EMemberShipCardType.Recharge
            };

            var result = Api.MemberService.GetMemberCardList(request);
            if (result.Successed && result != null)
            {
                // A synthetic wallet entry is always placed first. Its Id is the member's Id and
                // its type is Member, so a wallet recharge sends the member Id as CardId with no
                // card number.
                var CardItem = new MemberShipCardModel
                {
                    Id = Api.MemberService.CurrentMemberInfo.Id,
                    CardName = "会员钱包",
                    RechargeCardType = ERechargeCardType.Member
                };
                CardCollection.Add(CardItem);
                foreach (var card in result.Data)
                {
                    //虚拟卡类型，是外卡
                    card.RechargeCardType = ERechargeCardType.Entity;
                    CardCollection.Add(card);
                }
                // Index 0 is the wallet entry, so the member wallet is the default target.
                CardList_CB.SelectedIndex = 0;
            }
            else
            {
                MessageCenter.ShowCautionMessage(result.Message);
            }
        }

        /// <summary>
        /// 获取充值卡项目 
        /// </summary>
        private void GetCardItems()
        {
            // Tiles are rebuilt on each load. TbMoney_GotFocus casts every child to
            // RechargeActivityItem, so only tiles may be added to this panel.
            RechargeActivity.Children.Clear();
            var result = Api.RechargeService.GetRechargeActivitylist(Api.LoginService.CurrentLoginUserInfo.CompanyId);
            if (result.Successed)
            {
                foreach (var item in result.Data)
                {
                    RechargeActivityItem rechargeActivityItem = new RechargeActivityItem
                    {
                        ActivityNo = item.ActivityNo,
                        ActivityName = item.ActivityName,
                        RechargeMoney = item.RechargeMoney,
                        DiscountMoney = item.DiscountMoney
                    };

                    // Clicking a tile sets the amount text and RechargeMoney to the activity's
                    // amount, and records its gift amount and code. For example, an activity with
                    // amounts 100 and 20 gives RechargeMoney 100.00 and DiscountMoney 20.
                    rechargeActivityItem.SelectClick += (s1, e1) =>
                    {
                        MoneyDecimal.Amount = rechargeActivityItem.RechargeMoney.ToString("f2");
                        RechargeMoney = rechargeActivityItem.RechargeMoney;
                        //赠额
                        DiscountMoney = rechargeActivityItem.DiscountMoney;
                        //活动编码
                        RechargeActivityNo = rechargeActivityItem.ActivityNo;
                    };
                    RechargeActivity.Children.Add(rechargeActivityItem);

                }
            } else
            {
                MessageCenter.ShowCautionMessage(result.Message);
            }
        }

        /// <summary>
        /// 金额框获得焦点时，将优惠金额置为0
        /// </summary>
        private void TbMoney_GotFocus(object sender, RoutedEventArgs e)
        {
            // Typing a custom amount means no activity applies. The gift and activity code are
            // cleared and every tile is unchecked, so the request carries an empty
            // RechargeActivityNo.
            DiscountMoney = 0;
            RechargeActivityNo = "";
            foreach (RechargeActivityItem item in RechargeActivity.Children)
            {
                item.IsCheck = false;
            }
        }

        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            // Zero and negative amounts are rejected before the card is checked.
            if (RechargeMoney <= 0)
            {
                MessageCenter.ShowMessage(NoticeDatas.TipRechargeAmountZero);
                return;
            }
            if ((MemberShipCardModel)CardList_CB.SelectedItem == null)
            {
                MessageCenter.ShowCautionMessage("请选择要充值的会员卡");
                return;
            }
            CurrentMemberShipCard = (MemberShipCardModel)CardList_CB.SelectedItem;
            var request = new CreateRechargeOrderRequestModel();
            //来源
            request.RechargeSource = EMachineType.PC;
            //会员储值门店Id 
            request.RechargeStoreId = Api.LoginService.CurrentLoginUserInfo.Store.Id;
            request.RechargeStoreName = Api.LoginService.CurrentLoginUserInfo.Store.StoreName;
            request.Operator = Api.LoginService.CurrentLoginUserInfo.UserName;
            request.CompanyId = Api.LoginService.CurrentLoginUserInfo.CompanyId;
            request.MemberId = Api.MemberService.CurrentMemberInfo.Id;
            // The card type comes from the tag set in GetCardCollection: Member for the wallet
            // entry, Entity for cards returned by the service.
            request.CardType = CurrentMemberShipCard.RechargeCardType; //虚拟卡类型
            request.CardId = CurrentMemberShipCard.Id;
            request.CardNo = CurrentMemberShipCard.CardNo;
            request.RechargeMoney = RechargeMoney;
            request.RechargeActivityNo = RechargeActivityNo;
            // The request is not sent here. The payment page receives it together with the gift
            // amount, which is kept outside the request.
            var payView = NavService.NavigateToPage<PayRechargeView>();
            payView.Set(request, DiscountMoney);
        }


        public static object[] GetViews()
        {
            return new object[]
            {
            new RegionView<PayLayout>("PayRegion", "PayLayout"),
            CurrentView()
        };
        }

        public static object CurrentView()
        {
            var stack = new StackTrace();            //实例化一个StackTrace对象
            var fram = stack.GetFrame(1);            //获取当前调用信息
            var method = fram.GetMethod();           //获取当前方法反射实例
            return new RegionView<MemberCardRechargeView>("PayContent", method.ReflectedType.Name);
        }

        /// <summary>
        /// Enter submits through the same validation as the confirm button. Any other key pulls
        /// focus back to the amount box, which also fires TbMoney_GotFocus and clears a chosen
        /// activity.
        /// </summary>
        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Enter_Click(null, null);
            }
            else
            {
                MoneyDecimal.TbMoney.Focus();
            }
        }

        private void Close_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<PayNullView>();
        }

        /// <summary>
        /// When the recharge was started from the cart flow, Esc and Cancel return to
        /// MemberDetailView instead of the empty pay page.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            if (Api.RechargeService.IsRechargeFromCart)
            {
                NavService.NavigateToPage<MemberDetailView>();
            }
            else
            {
                NavService.NavigateToPage<PayNullView>();
            }
        }
    }

}
