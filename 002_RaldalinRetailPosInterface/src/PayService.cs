using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Enums;
using System;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 支付服务
    /// Pays sale and recharge orders through the back office. Each call returns the server's result; a
    /// transport exception becomes a failed result. The payment the server last answered about is kept in
    /// CurrentPaymentInfoModel, which the pay pages read when a device or the trade polling reports back.
    /// </summary>
    public class PayService : IPayService
    {
        /// <summary>
        /// Pay way ids (PayWayGroupBaseId) of the payment types the till settles itself.
        /// </summary>
        private static readonly Dictionary<PayType, long> PayWayIds = new Dictionary<PayType, long>
        {
            { PayType.Cash, 100006 }, { PayType.Memberpay, 100001 }, { PayType.Shoppay, 100003 },
        };

        public PaymentInfoModel CurrentPaymentInfoModel { get; set; } = new PaymentInfoModel();

        public PayType Paytype { get; set; }
        public decimal OrderAmount { get; set; }
        public decimal ReceivedAmount { get; set; }
        public decimal PurchaseAmount { get; set; }
        public decimal SubZero { get; set; }
        public decimal ChangeAmount { get; set; }
        public decimal OweAmount { get; set; }
        public bool IsRePay { get; set; }
        public decimal IncomeAmount { get; set; }
        public decimal PreIncomeAmount { get; set; }
        public decimal CashReceivedAmount { get; set; }
        public decimal AliReceivedAmount { get; set; }
        public decimal WxReceivedAmount { get; set; }
        public decimal YlCodeReceivedAmount { get; set; }
        public decimal TempVoucherAmount { get; set; }
        public bool IsToRecharge { get; set; }

        public OperateResult<List<PayWayConfigModel>> GetPayWayConfig()
        {
            return Call(() => new POSRestClient().Get<List<PayWayConfigModel>>(UrlHelper.UrlGetPayWayConfig));
        }

        public OperateResult<PaymentInfoModel> Pay(OrderPaymentModel orderPaymentModel)
        {
            return Keep(Call(() => new POSRestClient().Post<OrderPaymentModel, PaymentInfoModel>(UrlHelper.UrlInitiatePayment, orderPaymentModel)));
        }

        public OperateResult<PaymentInfoModel> EquipmentNotify(EquipmentNotifyModel equipmentNotifyModel)
        {
            return Keep(Call(() => new POSRestClient().Post<EquipmentNotifyModel, PaymentInfoModel>(UrlHelper.UrlEquipmentNotify, equipmentNotifyModel)));
        }

        public OperateResult<PaymentInfoModel> ActiveQuery(long paymentId)
        {
            var parameters = new Dictionary<string, string> { { "paymentId", paymentId.ToString() } };
            return Keep(Call(() => new POSRestClient().Get<PaymentInfoModel>(UrlHelper.UrlGetActiveQuery, parameters)));
        }

        public OperateResult CheckPassWord(string passWord)
        {
            // The password is posted as the whole body.
            var result = Call(() => new POSRestClient().Post<string, object>(UrlHelper.UrlCheckPassWord, passWord));
            return result.Successed ? OperateResult.Success(result.Message) : OperateResult.Fail(result.Message, result.Code);
        }

        /// <summary>
        /// Shows what the customer hands over for the current order: the change is what exceeds the amount owed.
        /// </summary>
        public void PrePay(decimal money, PayType type)
        {
            Paytype = type;
            ReceivedAmount = money;
            ChangeAmount = Math.Max(0, money - OweAmount);
        }

        /// <summary>
        /// Pays money of the current order (OrderService.OrderInfo) with the type's pay way; false when the type has no pay
        /// way the till settles itself or the server does not take the payment.
        /// </summary>
        public bool Pay(decimal money, PayType type)
        {
            PrePay(money, type);
            long payWayGroupBaseId;
            if (!PayWayIds.TryGetValue(type, out payWayGroupBaseId) || Api.OrderService.OrderInfo == null) return false;
            var result = Pay(new OrderPaymentModel { OrderId = Api.OrderService.OrderInfo.Id, OrderType = EPaymentOrderType.Sale, PaymentAmount = money, PayWayGroupBaseId = payWayGroupBaseId });
            if (!result.Successed || result.Data.State != EPaymentState.Success) return false;
            IncomeAmount += result.Data.PaymentAmount;
            OweAmount = result.Data.SaleOrder.SurplusAmount;
            return true;
        }

        /// <summary>
        /// Starts the next checkout: the running amounts and the current payment are cleared.
        /// </summary>
        public void DoNext()
        {
            OrderAmount = ReceivedAmount = PurchaseAmount = SubZero = ChangeAmount = OweAmount = IncomeAmount = PreIncomeAmount = 0;
            CashReceivedAmount = AliReceivedAmount = WxReceivedAmount = YlCodeReceivedAmount = TempVoucherAmount = 0;
            IsRePay = false;
            CurrentPaymentInfoModel = new PaymentInfoModel();
        }

        private OperateResult<PaymentInfoModel> Keep(OperateResult<PaymentInfoModel> result)
        {
            if (result.Successed && result.Data != null)
            {
                CurrentPaymentInfoModel = result.Data;
            }
            return result;
        }

        private static OperateResult<T> Call<T>(Func<OperateResult<T>> call)
        {
            try
            {
                return call();
            }
            catch (Exception ex)
            {
                return OperateResult<T>.Fail(ex.Message);
            }
        }
    }
}
