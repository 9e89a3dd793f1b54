/*
 * A read-only row: the recharge order record passed in becomes the DataContext that the XAML
 * bindings read.
 */
using System.Windows.Controls;
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 会员详情·充值记录的一行
    /// </summary>
    public partial class MemberRechargeTabItem : UserControl
    {
        public MemberRechargeTabItem(GetRechargeOrderListResponseModel item)
        {
            InitializeComponent();
            DataContext = item;
        }
    }
}
