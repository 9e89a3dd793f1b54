/*
 * One row of the member list, bound to its list record. A click looks the member up by id and
 * opens the member profile page. If the lookup fails, it shows the service's message instead.
 */
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 会员列表行：a click makes the member the current one and opens its profile.
    /// </summary>
    public partial class MemberTabItem : UserControl
    {
        private readonly GetMemberListResponseModel member;

        public MemberTabItem(GetMemberListResponseModel member)
        {
            InitializeComponent();
            this.member = member;
            DataContext = member;
        }

        private void Select_Click(object sender, RoutedEventArgs e)
        {
            var result = Api.MemberService.FindMemberById(member.Id);
            // A null result passes a null message to the caution box; the profile page opens only
            // after a successful lookup.
            if (result == null || !result.Successed)
            {
                MessageCenter.ShowCautionMessage(result?.Message);
                return;
            }
            NavService.NavigateToPage<MemberInfoView>();
        }
    }
}
