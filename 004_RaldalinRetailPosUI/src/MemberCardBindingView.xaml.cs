/*
 * Lets a cashier bind a membership card to the current member: a card number is typed, looked up,
 * checked, and then bound. Pressing Enter with a card number calls GetCardInfo, which fills
 * CardInfo from the member service or clears the form on failure. Enter_Click reads CardInfo and
 * submits the binding. Every exit path clears the card state and returns the pay region to
 * PayNullView. The Loaded, Unloaded and Esc handlers share the IsAlive flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Raldalin.RetailPos.Common.Request;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Response;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System.Diagnostics;
using System.Reflection;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 会员绑定会员卡
    /// </summary>
    public partial class MemberCardBindingView : UserControl
    {
        public MemberCardBindingView()
        {
            InitializeComponent();
            // Each load starts from an empty card and puts the cursor in the card number box, so a
            // scanner or keyboard can enter straight away.
            this.Loaded += (s, e) =>
            {
                ClearCanrInfo();
                TbCardNo.Focus();
                IsAlive = true;
            };

            this.Unloaded += (s, e) =>
            {
                IsAlive = false;
            };

            // KeyEventCenter.EscPressed is a static event shared by all views, so the IsAlive
            // check stops this view from reacting while it is unloaded.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Cancel_Click(null, null);
            };
        }
        private bool IsAlive { get; set; }
        #region 依赖属性

        public static DependencyProperty CardInfoProperty = DependencyProperty.Register("CardInfo", typeof(MemberShipCardModel), typeof(MemberCardBindingView), new PropertyMetadata(null));
        /// <summary>
        /// 会员卡信息
        /// </summary>
        public MemberShipCardModel CardInfo
        {
            get { return (MemberShipCardModel)GetValue(CardInfoProperty); }
            set { SetValue(CardInfoProperty, value); }
        }

        public static DependencyProperty CardNoProperty = DependencyProperty.Register("CardNo", typeof(string), typeof(MemberCardBindingView), new PropertyMetadata(""));
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo
        {
            get { return (string)GetValue(CardNoProperty); }
            set { SetValue(CardNoProperty, value); }
        }
        #endregion
        /// <summary>
        /// Any key returns focus to the card box while no number is entered. Enter triggers a
        /// lookup only when CardNo is not empty.
        /// </summary>
        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (string.IsNullOrEmpty(CardNo))
            {
                TbCardNo.Focus();
            }
            if (e.Key == Key.Return)
            {
                if (!string.IsNullOrEmpty(CardNo))
                {
                    GetCardInfo();
                }
            }
        }
        public static object[] GetViews()
        {
            return new object[]
            {
                new RegionView<PayLayout>("PayRegion", "PayLayout"),
                CurrentView()
            };
        }

        /// <summary>
        /// The region name comes from the type that declared the calling method. When GetViews
        /// calls this, the name is "MemberCardBindingView".
        /// </summary>
        public static object CurrentView()
        {
            var stack = new StackTrace();            //实例化一个StackTrace对象
            var fram = stack.GetFrame(1);            //获取当前调用信息
            var method = fram.GetMethod();           //获取当前方法反射实例
            return new RegionView<MemberCardBindingView>("PayContent", method.ReflectedType.Name);
        }
        /// <summary>
        /// WPF discards the typed text whenever Handled is true, so the text is rejected exactly
        /// when RegexHelper.IsMatchInt returns true for it.
        /// </summary>
        private void TbMoney_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = RegexHelper.IsMatchInt(e.Text);
        }

        /// <summary>
        /// 清空卡信息
        /// </summary>
        public void ClearCanrInfo()
        {
            CardInfo = null;
            CardNo = "";
        }



        private void Close_Click(object sender, EventArgs e)
        {
            ClearCanrInfo();
            NavService.NavigateToPage<PayNullView>();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            ClearCanrInfo();
            NavService.NavigateToPage<PayNullView>();
        }

        /// <summary>
        /// 查询卡信息
        /// </summary>
        public void GetCardInfo()
        {
            // A null result and an unsuccessful result take the same path. The null-conditional in
            // the else branch lets that path run without a response object.
            var result = Api.MemberService.FindMemberShipCardByCardNo(CardNo);
            if (result!=null&&result.Successed)
            {
                CardInfo = result.Data;
            }
            else
            {
                MessageCenter.ShowCautionMessage(result?.Message);
                // Clearing after a failed lookup leaves CardInfo null, so Enter_Click will refuse
                // to bind.
                ClearCanrInfo();
            }
        }

        /// <summary>
        /// A bind needs a card that was looked up successfully and is not already in the Binding
        /// state. Each check shows a notice and stops before any request is built.
        /// </summary>
        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            if (CardInfo == null)
            {
                MessageCenter.ShowMessage(NoticeDatas.TipEmptyCardInfo);
                return;
            }
            if (CardInfo.BindingState == EMemberShipCardBindingState.Binding)
            {
                MessageCenter.ShowMessage(NoticeDatas.TipCardUsed);
                return;
            }

            // The request takes the company from the logged-in user, the member from
            // MemberService.CurrentMemberInfo, and the card number from the looked-up card rather
            // than the typed CardNo.
            BindingMemberShipCardRequestModel request = new BindingMemberShipCardRequestModel()
            {
                CompanyId = Api.LoginService.CurrentLoginUserInfo.CompanyId,
                MemberId = Api.MemberService.CurrentMemberInfo.Id,
                CardNo =CardInfo.CardNo
            };
            var result = Api.MemberService.BindingMemberShipCard(request);
            if (result!=null&&result.Successed)
            {
                ClearCanrInfo();

                MessageCenter.ShowMessage(NoticeDatas.TipBindingSucceed);
                NavService.NavigateToPage<PayNullView>();
            }
            else
            {
                // The form is cleared on failure as well, so a retry starts with a new lookup.
                ClearCanrInfo();
                MessageCenter.ShowCautionMessage(result?.Message);
            }
        }
    }
}
