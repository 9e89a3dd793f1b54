namespace Raldalin.RetailPos.Common.Enums
{
    /// <summary>
    /// Ways to settle a sale. FreeBill is an offset or voucher conversion, not a real payment
    /// method.
    /// </summary>
    public enum PayType
    {
        Cash=0,//现金
        Alipay=1,//支付宝
        Wxpay=2,//微信
        YlCodepay=3,//银联二维码
        Shoppay=4,//购物卡
        Voucher = 5,//代金卷
        Memberpay=6,//会员支付
        YlCardpay=7,//银联刷卡
        HangBill=8,//挂单
        FreeBill=9//不存在的支付方式 - 进行冲减/转代金卷 的处理
    }
}
