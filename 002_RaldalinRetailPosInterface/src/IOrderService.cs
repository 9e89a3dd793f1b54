/*
 * Defines the order service contract: it keeps the current cart and sale order in settable
 * properties and wraps each operation's result in an OperateResult. Its groups cover building and
 * saving orders, hanging and unhanging them, and toggles for sub-zero and score. It also covers
 * listing and looking up sale orders, mini-program self-mention and delivery actions, refunds, and
 * order memos. SetOrderInfo returns nothing, so any effect it has can only be seen outside its
 * return value.
 */
using Raldalin.RetailPos.Common;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Interface {
  public interface IOrderService {
    /// <summary>
    /// Can be set directly. SetSubZero is a separate call that also returns the resulting order.
    /// </summary>
    bool IsSubZero { get; set; }
    bool IsScore { get; set; }
    bool CanHangOrderMemo { get; set; }
    bool CanMiniOrderTip { get; set; }
    ShoppingCartInfoModel CurrentShoppingCartInfoModel { get; set; }
    SaleOrderInfoModel OrderInfo { get; set; }
    void SetOrderInfo(ShoppingCartInfoModel shoppingCartInfoModel);
    /// <summary>
    /// 保存订单
    /// </summary>
    /// <param name="isCreate">是否创建订单</param>
    /// <returns></returns>
    OperateResult<SaleOrderInfoModel> CreateSaleOrder(bool isCreate);

    /// <summary>
    /// 挂单-解挂
    /// </summary>
    /// <param name="eOrderBillType">1挂单  3解挂</param>
    /// <returns></returns>
    OperateResult<SaleOrderInfoModel> FreeOrHangSaleOrder(EOrderBillType eOrderBillType);
    /// <summary>
    /// Unlike setting IsSubZero, this returns an OperateResult carrying a SaleOrderInfoModel.
    /// </summary>
    OperateResult<SaleOrderInfoModel> SetSubZero(bool isSubZero);

    OperateResult<SaleOrderInfoModel> SetScore(bool isScore);
    #region SaleOrderList

    /// <summary>
    /// The name is lowercase as declared, and implementations and callers must match it exactly.
    /// </summary>
    List<PaymentInfoModel> paymentInfoModels { get; set; }
    /// <summary>
    /// Results come back one page at a time, wrapped in PageInfoResponseModel.
    /// </summary>
    OperateResult<PageInfoResponseModel<SaleOrderInfoModel>> GetSaleOrderList(GetSaleOrderRequestModel getSaleOrderRequestModel);
    OperateResult<SaleOrderInfoModel> GetSaleOrderDetail(long saleId);
    OperateResult<SaleOrderInfoModel> GetLastSaleOrder();
    /// <summary>
    /// 小程序通过自提码获取 订单信息
    /// </summary>
    /// <param name="SelfMentionCode"></param>
    /// <returns></returns>
    OperateResult<SaleOrderInfoModel> SmallAppBySelfMentionCode(string SelfMentionCode);

    OperateResult<object> MiniAppOrderCancel(MiniAppOrderCancelRequestModel miniAppOrderCancelRequestModel);

    OperateResult<object> ConfirmSelfMention(ConfirmSelfMentionRequestModel confirmSelfMentionRequestModel);

    OperateResult<object> UpdateDeliveryAddress(UpdateDeliveryAddressRequestModel updateDeliveryAddressRequestModel);

    /// <summary>
    /// 物流配送单 确认发货
    /// </summary>
    /// <param name="deliveryOrderRequestModel"></param>
    /// <returns></returns>
    OperateResult<object> DeliveryOrder(DeliveryOrderRequestModel deliveryOrderRequestModel);
    #endregion

    #region Refund
    /// <summary>
    /// Get支付列表
    /// </summary>
    /// <param name="refundPaymentInfoModel"></param>
    /// <returns></returns>
    OperateResult<List<PaymentInfoModel>> RefundShowDetails(RefundPaymentInfoModel refundPaymentInfoModel);

    OperateResult<RefundOrderReturnModel> Refund(SaleRefundModel saleRefundModel);

    /// <summary>
    /// Both ids are nullable, so a caller can query by payment id, by order id, or by both.
    /// </summary>
    OperateResult<RefundOrderReturnModel> RefundQuery(long? paymentId, long? orderId);
    #endregion

    #region OrderMemo
    /// <summary>
    /// Takes no arguments, so the memo to save must come from state the implementation already
    /// holds.
    /// </summary>
    bool SaveOrderMemoInfo();
    /// <summary>
    /// Returns nothing, so the loaded memo is not handed back through this call.
    /// </summary>
    void GetOrderMemoInfo();
    #endregion
  }
}
