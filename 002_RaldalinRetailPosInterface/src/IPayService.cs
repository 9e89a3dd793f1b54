using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Enums;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Interface {
  /// <summary>
  /// Payment service contract. It holds the running amounts of one checkout, so the amount
  /// properties belong to the order being paid.
  /// </summary>
  public interface IPayService {
    PaymentInfoModel CurrentPaymentInfoModel { get; set; }

    OperateResult<List<PayWayConfigModel>> GetPayWayConfig();

    /// <summary>
    /// Sends one payment for an order to the server.
    /// </summary>
    OperateResult<PaymentInfoModel> Pay(OrderPaymentModel orderPaymentModel);

    /// <summary>
    /// Takes the result a payment device reports back.
    /// </summary>
    OperateResult<PaymentInfoModel> EquipmentNotify(EquipmentNotifyModel equipmentNotifyModel);

    /// <summary>
    /// Asks the payment provider how a waiting (scan-to-pay) payment stands.
    /// </summary>
    OperateResult<PaymentInfoModel> ActiveQuery(long paymentId);
    /// <summary>
    /// 验证码验证
    /// </summary>
    /// <param name="passWord"></param>
    /// <returns></returns>
    OperateResult CheckPassWord(string passWord);

    /// <summary>
    /// Payment type currently chosen at the till.
    /// </summary>
    PayType Paytype { get; set; }

    /// <summary>
    /// 订单金额
    /// </summary>
    decimal OrderAmount { get; set; }

    /// <summary>
    /// 收取
    /// </summary>
    decimal ReceivedAmount { get; set; }

    /// <summary>
    /// 购买
    /// </summary>
    decimal PurchaseAmount { get; set; }

    /// <summary>
    /// 抹零
    /// </summary>
    decimal SubZero { get; set; }
    /// <summary>
    /// 找零
    /// </summary>
    decimal ChangeAmount { get; set; }
    /// <summary>
    /// 欠款
    /// </summary>
    decimal OweAmount { get; set; }
    /// <summary>
    /// 是否重新支付
    /// </summary>
    bool IsRePay { get; set; }
    /// <summary>
    /// 本单收款
    /// </summary>
    decimal IncomeAmount { get; set; }
    /// <summary>
    ///  前期收款
    /// </summary>
    decimal PreIncomeAmount { get; set; }
    /// <summary>
    /// 现金
    /// </summary>
    decimal CashReceivedAmount { get; set; }
    /// <summary>
    /// 支付宝支付
    /// </summary>
    decimal AliReceivedAmount { get; set; }
    /// <summary>
    /// 微信支付
    /// </summary>
    decimal WxReceivedAmount { get; set; }
    /// <summary>
    /// 银联Code支付（刷卡）
    /// </summary>
    decimal YlCodeReceivedAmount { get; set; }

    /// <summary>
    /// Voucher amount held while a payment is under way.
    /// </summary>
    decimal TempVoucherAmount { get; set; }
    /// <summary>
    /// Records an intended payment without settling it.
    /// </summary>
    void PrePay(decimal money, PayType type);

    /// <summary>
    /// Returns false when the payment does not go through.
    /// </summary>
    bool Pay(decimal money, PayType type);

    /// <summary>
    /// Moves the checkout on to its next step.
    /// </summary>
    void DoNext();

    /// <summary>
    /// 订单充值
    /// </summary>
    bool IsToRecharge { get; set; }

  }
}
