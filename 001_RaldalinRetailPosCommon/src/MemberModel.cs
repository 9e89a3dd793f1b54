using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Raldalin.RetailPos.Common
{
    #region 会员优惠券明细

    /// <summary>
    /// 会员优惠券
    /// </summary>
    public class MemberVoucherItemModel
    {
        /// <summary>
        /// 优惠券名称
        /// </summary>
        public string VoucherName { get; set; }
        /// <summary>
        /// 优惠券类型
        /// </summary>
        public string VoucherType { get; set; }
        /// <summary>
        /// 使用门店
        /// </summary>
        public string VoucherShop { get; set; }
        /// <summary>
        /// 优惠券减免额度
        /// </summary>
        public string VoucherValue { get; set; }
        /// <summary>
        /// 优惠券有效时间
        /// </summary>
        public string ValidTime { get; set; }
        /// <summary>
        /// 优惠券的数量
        /// </summary>
        public string Qty { get; set; }
        /// <summary>
        /// 优惠券状态
        /// </summary>
        public string Status { get; set; }
    }
    #endregion

    #region 会员充值

    /// <summary>
    /// One recharge record shown in a member's history; all values, including amounts and time, are
    /// kept as display strings and are not parsed here.
    /// </summary>
    public class MemberRechargeItemModel
    {
        /// <summary>
        /// 充值时间
        /// </summary>
        public string RechargeTime { get; set; }
        /// <summary>
        /// 充值面值
        /// </summary>
        public string RechargeValue { get; set; }
        /// <summary>
        /// 余额
        /// </summary>
        public string Balance { get; set; }
        /// <summary>
        /// 充值方式
        /// </summary>
        public string Method { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string Op { get; set; }
    }
    #endregion

    #region 会员交易

    /// <summary>
    /// One order in a member's transaction history; PayAmount is a string, so sorting or summing
    /// needs parsing by the caller.
    /// </summary>
    public class MemberDealItemModel
    {
        /// <summary>
        /// 订单时间
        /// </summary>
        public string OrderTime { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderId { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        public string Shop { get; set; }
        /// <summary>
        /// 交易金额
        /// </summary>
        public string PayAmount { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string PayMethod { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }
    }
    #endregion

    #region 会员卡信息

    /// <summary>
    /// One card held by a member; Balance here is per card, while MemberItemModel.Balance is a
    /// separate member-level value.
    /// </summary>
    public class MemberCardItemModel
    {
        /// <summary>
        /// 卡名称
        /// </summary>
        public string CardName { get; set; }
        /// <summary>
        /// 卡类型
        /// </summary>
        public string CardType { get; set; }
        /// <summary>
        /// 归属门店
        /// </summary>
        public string Shop { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo { get; set; }
        /// <summary>
        /// 卡余额
        /// </summary>
        public string Balance { get; set; }
        /// <summary>
        /// 卡有效时间
        /// </summary>
        public string ValidTime { get; set; }
        /// <summary>
        /// 卡开卡时间
        /// </summary>
        public string CardOpenTime { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }
    }
    #endregion


    /// <summary>
    /// 会员详细资料
    /// </summary>
    public class MemberItemModel
    {
        #region  基本信息

        /// <summary>
        /// 会员Logo
        /// </summary>
        public ImageSource Logo { get; set; } = Application.Current.FindResource("Images.Demo.Good.None") as BitmapImage;

        /// <summary>
        /// 会员ID
        /// </summary>
        public string MemberId { get; set; }

        /// <summary>
        /// 会员姓名
        /// </summary>
        public string MemberName { get; set; }

        /// <summary>
        /// 会员性别
        /// </summary>
        public string Sex { get; set; } = "男";

        /// <summary>
        /// 所在地区
        /// </summary>
        public string City { get; set; } = "泉州";

        /// <summary>
        /// 身份证
        /// </summary>
        public string IdCard { get; set; } = "000000198805150000";

        /// <summary>
        /// 手机号码
        /// </summary>
        public string Tel { get; set; }

        /// <summary>
        /// 出生日期
        /// </summary>
        public string Birthday { get; set; } = "1988-05-15";

        /// <summary>
        /// 注册日期
        /// </summary>
        public string RegDate { get; set; }

        /// <summary>
        /// 注册门店
        /// </summary>
        public string RegShop { get; set; } = "湖心街店";

        /// <summary>
        ///上次消费日期
        /// </summary>
        public string LastBuyDate { get; set; }
        /// <summary>
        /// 余额
        /// </summary>
        public string Balance { get; set; }

        /// <summary>
        /// 卡数量
        /// </summary>
        public int CardQty { get; set; }

        /// <summary>
        /// 剩余积分
        /// </summary>
        public int Score { get; set; }

        /// <summary>
        /// 会员等级
        /// </summary>
        public string Grade { get; set; }

        #endregion
    }
}
