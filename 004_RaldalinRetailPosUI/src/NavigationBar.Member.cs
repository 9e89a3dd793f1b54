using static Raldalin.RetailPos.Interface.Api;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 会员：the member list page.
    /// </summary>
    public partial class NavigationBar
    {
        partial void OpenMemberView()
        {
            NavService.NavigateToPage<MemberView>();
        }
    }
}
