/*
 * A read-only row: the membership card record passed to the constructor becomes the DataContext
 * that the XAML bindings read.
 */
using System.Windows.Controls;
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 会员详情·会员卡的一行
    /// </summary>
    public partial class MemberCardTabItem : UserControl
    {
        public MemberCardTabItem(GetMemberShipCardListResponseModel item)
        {
            InitializeComponent();
            DataContext = item;
        }
    }
}
