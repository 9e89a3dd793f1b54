using System.Windows.Controls;
using Raldalin.RetailPos.Interface;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 会员信息：the current member (MemberService.CurrentMemberInfo) each time the profile is shown.
    /// </summary>
    public partial class MemberInfoItem : UserControl
    {
        public MemberInfoItem()
        {
            InitializeComponent();
            Loaded += (s, e) => DataContext = Api.MemberService.CurrentMemberInfo;
        }
    }
}
