using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using System.Windows;
using System.Windows.Controls;
using static Raldalin.RetailPos.Interface.Api;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 会员详情：会员选择查到的会员，用于本单（会员价）或充值
    /// </summary>
    public partial class MemberDetailView : UserControl
    {
        private FindMemberByIdResponseModel member;

        public MemberDetailView()
        {
            InitializeComponent();
            Loaded += (s, e) => IsAlive = true;
            Unloaded += (s, e) => IsAlive = false;
            // The shared Esc event keeps this handler after unload; IsAlive limits it to the view on screen.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Cancel_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        /// <summary>
        /// Shows the member. A recharge cancelled from here comes back to this view, which still shows it.
        /// </summary>
        public void Set(FindMemberByIdResponseModel member)
        {
            this.member = member;
            DataContext = member;
        }

        /// <summary>
        /// The member goes on the sale; the cart prices it again at the member's level.
        /// </summary>
        private void Use_Click(object sender, RoutedEventArgs e)
        {
            Api.ShoppingCartService.CurrentMemberInfo = member;
            ErpEventCenter.SetCurrentCustomerUpdated();
            NavService.NavigateToPage<PayNullView>();
        }

        /// <summary>
        /// Recharges the member's card; cancelling the recharge returns here.
        /// </summary>
        private void Recharge_Click(object sender, RoutedEventArgs e)
        {
            Api.MemberService.CurrentMemberInfo = member;
            Api.RechargeService.IsRechargeFromCart = true;
            NavService.NavigateToPage<MemberCardRechargeView>();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<PayNullView>();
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
            return new RegionView<MemberDetailView>("PayContent", "MemberDetailView");
        }
    }
}
