/*
 * A read-only row: the coupon record passed to the constructor becomes the DataContext that the
 * XAML bindings read.
 */
using System.Windows.Controls;
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 会员详情·优惠券的一行
    /// </summary>
    public partial class MemberVoucherTabItem : UserControl
    {
        public MemberVoucherTabItem(GetMemberCouponListResponseModelcs item)
        {
            InitializeComponent();
            DataContext = item;
        }
    }
}
