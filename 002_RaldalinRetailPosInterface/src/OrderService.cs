/*
 * Holds the checkout state of one sale and turns it into calls on the backend order endpoints.
 * Callers load the cart with SetOrderInfo, then toggle wipe-zero and points with SetSubZero and
 * SetScore, each of which reprices through CreateSaleOrder(false). They create the order with
 * CreateSaleOrder(true), or use FreeOrHangSaleOrder for free and hung orders; both store the
 * server's reply in OrderInfo. The remaining methods relay list, detail, pickup, delivery and
 * refund requests through a new POSRestClient per call. Two display flags are kept in an XML file:
 * the constructor loads them and SaveOrderMemoInfo writes them back.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Xml;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 订单管理相关的功能
    /// </summary>
    public class OrderService : IOrderService
    {
        /// <summary>
        /// 当前订单信息
        /// </summary>
        public SaleOrderInfoModel OrderInfo { get; set; }=new SaleOrderInfoModel();
        /// <summary>
        /// 存放创建订单的数据
        /// </summary>
        public ShoppingCartInfoModel CurrentShoppingCartInfoModel { get; set; } = new ShoppingCartInfoModel();
        /// <summary>
        /// 支付方式明细
        /// </summary>
        public List<PaymentInfoModel> paymentInfoModels { get; set; } = new List<PaymentInfoModel>();

        /// <summary>
        /// Construction reads the app config and the memo XML file, so a malformed SubZero value
        /// surfaces as an exception from the constructor itself.
        /// </summary>
        public OrderService()
        {
            // A missing key leaves wipe-zero off; otherwise bool.Parse accepts "True" or "False"
            // in any case, matching what SetSubZero writes, and throws FormatException for
            // anything else, such as "1".
            IsSubZero = Api.ServerService.GetAppConfig("SubZero") != null && bool.Parse(Api.ServerService.GetAppConfig("SubZero").ToString());

            // Loads the hang-order memo and mini-order tip flags; when the XML file is absent,
            // both keep their default false.
            GetOrderMemoInfo();
        }
        /// <summary>
        /// 是否抹零
        /// </summary>
        public bool IsSubZero { get; set; } = false;
        /// <summary>
        /// 用积分
        /// </summary>
        public bool IsScore { get; set; } = false;
        /// <summary>
        /// 是否开启挂单备注功能
        /// </summary>
        public bool CanHangOrderMemo { get; set; }
        /// <summary>
        /// 是否允许小程序实时订单来单提醒操作
        /// </summary>
        public bool CanMiniOrderTip { get; set; }
        /// <summary>
        /// 根据老的接口，设置购物车的内容
        /// </summary>
        /// <param name="shoppingCartInfoModel"></param>
        public void SetOrderInfo(ShoppingCartInfoModel shoppingCartInfoModel)
        {
            // Replaces the cart that CreateSaleOrder and FreeOrHangSaleOrder both build their
            // requests from.
            CurrentShoppingCartInfoModel = shoppingCartInfoModel;
        }
        /// <summary>
        /// 创建订单（正常订单）
        /// </summary>
        /// <param name="isCreate">是否创建订单：true为创建订单，false为不创建订单只返回创建的订单信息结构（暂时不存储数据库）</param>
        /// <returns></returns>
        public OperateResult<SaleOrderInfoModel> CreateSaleOrder(bool isCreate)
        {
            // With isCreate false, the request is sent with IsCalculation true, which per the
            // summary returns the priced order without storing it; SetSubZero and SetScore rely on
            // this to reprice.
            try
            {
               
                // A member block is sent only when the cart has a member; without one, Member
                // stays null and IsScore is not sent at all.
                OrderMemberInfo orderMemberInfo = null;
                if (CurrentShoppingCartInfoModel.CurrentMemberInfo != null)
                {
                    orderMemberInfo = new OrderMemberInfo()
                    {
                        MemberId = CurrentShoppingCartInfoModel.CurrentMemberInfo.Id,
                        IsUseIntegral = IsScore
                    };
                }

                var para=new CreateRetailOrderModel()
                {
                    IsWipeZero = IsSubZero,
                    Member = orderMemberInfo,
                    /*业务逻辑有变更：
                     * 1、自动计算会员等级时机是完成订单后；
                     * 2、此处会员优惠的计算，使用的是用户上次设置的，用户自已不知道当前购物信息客户端是否满足等级的计算
                     * 3、计算折扣，只涉及到当前订单的折扣，跟其它信息的等级、会员无关
                     * 4、所以取消调用会员等级计算接口，直接用用户设置的
                    */
                    IsCalculation = !isCreate,
                    GuiderUid = CurrentShoppingCartInfoModel.CurrentGuideInfo?.Id,
                    Products = CurrentShoppingCartInfoModel.ShoppingCartItemRequestModels

                };
                // Only a positive manual discount is sent as ChangedAmount, and zero or a negative
                // value leaves the field at its default; for example, DiscountAmount 5.00 sends
                // ChangedAmount 5.00, while 0 sends nothing.
                if (CurrentShoppingCartInfoModel.DiscountAmount > 0)
                {
                    para.ChangedAmount = CurrentShoppingCartInfoModel.DiscountAmount;
                }

                POSRestClient pOSRestClient = new POSRestClient();
                //创建订单
                var operateResult = pOSRestClient.Post<CreateRetailOrderModel, SaleOrderInfoModel>(UrlHelper.UrlSaleOrder, para);

                if (this.OrderInfo == null)
                {
                    OrderInfo = new SaleOrderInfoModel();
                }

                // OrderInfo takes whatever Data the result carries, whether or not the call
                // succeeded, so after a failed preview it no longer holds the previous order.
                OrderInfo = operateResult.Data;

                return operateResult;
            }
            catch (Exception ex)
            {
                // An exception thrown before the assignment above, such as a null cart, leaves
                // OrderInfo unchanged and comes back as a failed result.
                return OperateResult<SaleOrderInfoModel>.Fail(ex.Message);
            }
        }
        /// <summary>
        /// 免单或者挂单的创建订单
        /// </summary>
        /// <param name="eOrderBillType"></param>
        /// <returns></returns>
        public OperateResult<SaleOrderInfoModel> FreeOrHangSaleOrder(EOrderBillType eOrderBillType)
        {
            // Builds the same request as CreateSaleOrder, but tagged with the given bill type and
            // always with IsCalculation false, so nothing here is a preview.
            try
            {

                // Here the member block carries only MemberId; IsUseIntegral is not set from
                // IsScore, so the points toggle has no effect on free or hung orders.
                OrderMemberInfo orderMemberInfo = null;
                if (CurrentShoppingCartInfoModel.CurrentMemberInfo != null)
                {
                    orderMemberInfo = new OrderMemberInfo()
                    {
                        MemberId = CurrentShoppingCartInfoModel.CurrentMemberInfo.Id,
                    };
                }

                var para = new CreateRetailOrderModel()
                {
                    BillType= eOrderBillType,
                    IsWipeZero = IsSubZero,
                    Member = orderMemberInfo,
                    /*业务逻辑有变更：
                     * 1、自动计算会员等级时机是完成订单后；
                     * 2、此处会员优惠的计算，使用的是用户上次设置的，用户自已不知道当前购物信息客户端是否满足等级的计算
                     * 3、计算折扣，只涉及到当前订单的折扣，跟其它信息的等级、会员无关
                     * 4、所以取消调用会员等级计算接口，直接用用户设置的
                    */
                    IsCalculation = false,
                    GuiderUid = CurrentShoppingCartInfoModel.CurrentGuideInfo?.Id,
                    Products = CurrentShoppingCartInfoModel.ShoppingCartItemRequestModels
                };
                if (CurrentShoppingCartInfoModel.DiscountAmount > 0)
                {
                    para.ChangedAmount = CurrentShoppingCartInfoModel.DiscountAmount;
                }

                // SaleOrderBuyout is never sent as such: it becomes a Normal bill with
                // PayWayGroupBaseId -1, overriding the BillType set in the initializer above.
                if(eOrderBillType== EOrderBillType.SaleOrderBuyout)
                {//这里是一键清查解挂时用的创建订单参数
                    para.BillType = EOrderBillType.Normal;
                    para.PayWayGroupBaseId =-1 ;
                }

                POSRestClient pOSRestClient = new POSRestClient();
                //创建订单
                var operateResult = pOSRestClient.Post<CreateRetailOrderModel, SaleOrderInfoModel>(UrlHelper.UrlSaleOrder, para);

                if (this.OrderInfo == null)
                {
                    OrderInfo = new SaleOrderInfoModel();
                }

                // As in CreateSaleOrder, the reply's Data replaces OrderInfo even when the call
                // failed.
                OrderInfo = operateResult.Data;

                return operateResult;
            }
            catch (Exception ex)
            {
                return OperateResult<SaleOrderInfoModel>.Fail(ex.Message);
            }
        }
        /// <summary>
        /// 选择消零
        /// </summary>
        /// <param name="isSubZero"></param>
        /// <returns></returns>
        public OperateResult<SaleOrderInfoModel> SetSubZero(bool isSubZero)
        {
            try
            {
                // The flag changes before the config write and the repricing, so it stays changed
                // even if either of those throws and a failed result is returned.
                IsSubZero = isSubZero;
                // Persisted as "True" or "False", the form the constructor parses back on the next
                // start.
                Api.ServerService.UpdateAppConfig("SubZero", isSubZero.ToString());
                // Reprices with the new setting without creating anything; the returned order also
                // replaces OrderInfo.
                return CreateSaleOrder(false);
            }
            catch (Exception ex)
            {
                return OperateResult<SaleOrderInfoModel>.Fail(ex.Message);
            }
        }
        /// <summary>
        ///  选择积分
        /// </summary>
        /// <param name="isScore"></param>
        /// <returns></returns>
        public OperateResult<SaleOrderInfoModel> SetScore(bool isScore)
        {
            try
            {
                IsScore = isScore;
                // Stored under "Score", but the constructor reads only "SubZero", so each new
                // instance starts with IsScore false.
                Api.ServerService.UpdateAppConfig("Score", isScore.ToString());
                // Reprices with the points choice applied; this matters only when the cart has a
                // member, since IsScore is sent nowhere else.
                return CreateSaleOrder(false);
            }
            catch (Exception ex)
            {
                return OperateResult<SaleOrderInfoModel>.Fail(ex.Message);
            }
        }

        /// <summary>
        /// 查询订单列表
        /// </summary>
        /// <param name="getSaleOrderRequestModel"></param>
        /// <returns></returns>
        public OperateResult<PageInfoResponseModel<SaleOrderInfoModel>> GetSaleOrderList(GetSaleOrderRequestModel getSaleOrderRequestModel)
        {
            // Lists orders with a GET to the same UrlSaleOrder that the create methods POST to;
            // the two calls differ only in HTTP method and parameters.
            try
            {
                POSRestClient pOSRestClient = new POSRestClient();
                IDictionary<string, object> dictionary = ObjectToDictionaryHelper.ToDictionary(getSaleOrderRequestModel);
                // Null properties become empty strings so every key stays in the query dictionary.
                Dictionary<string, string> query = dictionary.ToDictionary(k => k.Key, k => (k.Value == null ? "" : k.Value.ToString()));
                var operateResult = pOSRestClient.Get<PageInfoResponseModel<SaleOrderInfoModel>>(UrlHelper.UrlSaleOrder, query);
                return operateResult;
            }
            catch (Exception ex)
            {
                return OperateResult<PageInfoResponseModel<SaleOrderInfoModel>>.Fail(ex.Message);
            }
        }
        /// <summary>
        /// 获取订单详情
        /// </summary>
        /// <param name="saleId"></param>
        /// <returns></returns>
        public OperateResult<SaleOrderInfoModel> GetSaleOrderDetail(Int64 saleId)
        {
            try
            {
                POSRestClient pOSRestClient = new POSRestClient();
                var parame = new Dictionary<string, string>();
                // The id goes into the path, so saleId 1024 yields UrlSaleOrder + "/1024", and an
                // empty query dictionary is passed.
                var operateResult = pOSRestClient.Get<SaleOrderInfoModel>(UrlHelper.UrlSaleOrder + "/" + saleId, parame);
                return operateResult;
            }
            catch (Exception ex)
            {
                return OperateResult<SaleOrderInfoModel>.Fail(ex.Message);
            }
        }
        /// <summary>
        /// 获取最近完成的一个订单
        /// </summary>
        /// <returns></returns>
        public OperateResult<SaleOrderInfoModel> GetLastSaleOrder()
        {
            try
            {
                POSRestClient pOSRestClient = new POSRestClient();
                var parame = new Dictionary<string, string>();
                // Sends an empty query; which order counts as the last one is left to the
                // endpoint.
                var operateResult = pOSRestClient.Get<SaleOrderInfoModel>(UrlHelper.UrlGetLast, parame);
                return operateResult;
            }
            catch (Exception ex)
            {
                return OperateResult<SaleOrderInfoModel>.Fail(ex.Message);
            }
        }
        /// <summary>
        /// 根据取货号查询订单
        /// </summary>
        /// <returns></returns>
        public OperateResult<SaleOrderInfoModel> SmallAppBySelfMentionCode(string SelfMentionCode)
        {
                // There is no try/catch here or in the four methods below, so exceptions from the
                // client reach the caller instead of becoming a failed OperateResult.
                POSRestClient pOSRestClient = new POSRestClient();
                var parame = new Dictionary<string, string>();
                // The pickup code is the only query parameter, sent under the key SelfMentionCode.
                parame.Add("SelfMentionCode", SelfMentionCode);
                var operateResult = pOSRestClient.Get<SaleOrderInfoModel>(UrlHelper.UrlSmallAppBySelfMentionCode, parame);
                return operateResult;
        }

        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="miniAppOrderCancelRequestModel"></param>
        /// <returns></returns>
        public OperateResult<object> MiniAppOrderCancel(MiniAppOrderCancelRequestModel miniAppOrderCancelRequestModel)
        {
            // Posts the cancellation request and returns an untyped object payload.
            POSRestClient pOSRestClient = new POSRestClient();
            var operateResult = pOSRestClient.Post<MiniAppOrderCancelRequestModel, object>(UrlHelper.UrlMiniAppOrderCancel, miniAppOrderCancelRequestModel);
            return operateResult;
        }
        /// <summary>
        /// 自提订单确认
        /// </summary>
        /// <param name="confirmSelfMentionRequestModel"></param>
        /// <returns></returns>
        public OperateResult<object> ConfirmSelfMention(ConfirmSelfMentionRequestModel confirmSelfMentionRequestModel)
        {
            // Posts the pickup confirmation; the object result is relayed as received.
            POSRestClient pOSRestClient = new POSRestClient();
            var operateResult = pOSRestClient.Post<ConfirmSelfMentionRequestModel, object>(UrlHelper.UrlConfirmSelfMention, confirmSelfMentionRequestModel);
            return operateResult;
        }
        /// <summary>
        /// 修改配送地址
        /// </summary>
        /// <param name="updateDeliveryAddressRequestModel"></param>
        /// <returns></returns>
        public OperateResult<object> UpdateDeliveryAddress(UpdateDeliveryAddressRequestModel updateDeliveryAddressRequestModel)
        {
            // Posts the new delivery address for the order in the request model.
            POSRestClient pOSRestClient = new POSRestClient();
            var operateResult = pOSRestClient.Post<UpdateDeliveryAddressRequestModel, object>(UrlHelper.UrlUpdateDeliveryAddress, updateDeliveryAddressRequestModel);
            return operateResult;
        }
        /// <summary>
        /// 配送员进行配送操作、完成操作
        /// </summary>
        /// <returns></returns>
        public OperateResult<object> DeliveryOrder(DeliveryOrderRequestModel deliveryOrderRequestModel)
        {
            // One endpoint covers both starting and finishing a delivery, as the request model
            // specifies.
            POSRestClient pOSRestClient = new POSRestClient();
            var operateResult = pOSRestClient.Post<DeliveryOrderRequestModel, object>(UrlHelper.UrlDeliveryOrder, deliveryOrderRequestModel);
            return operateResult;
        }

        /// <summary>
        /// 查询退款明细
        /// </summary>
        /// <param name="refundPaymentInfoModel"></param>
        /// <returns></returns>
        public OperateResult<List<PaymentInfoModel>> RefundShowDetails(RefundPaymentInfoModel refundPaymentInfoModel)
        {
            try
            {
                POSRestClient pOSRestClient = new POSRestClient();
                // Returns the per-payment refund breakdown as a new list; the paymentInfoModels
                // property is not filled from it.
                var operateResult = pOSRestClient.Post<RefundPaymentInfoModel, List<PaymentInfoModel>>(UrlHelper.UrlRefundShowDetails, refundPaymentInfoModel);
                return operateResult;
            }
            catch (Exception ex)
            {
                return OperateResult<List<PaymentInfoModel>>.Fail(ex.Message);
            }
        }
        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="saleRefundModel"></param>
        /// <returns></returns>
        public OperateResult<RefundOrderReturnModel> Refund(SaleRefundModel saleRefundModel)
        {
            try
            {
                POSRestClient pOSRestClient = new POSRestClient();
                // Submits the refund and returns the server's RefundOrderReturnModel; nothing in
                // this class records it.
                var operateResult = pOSRestClient.Post<SaleRefundModel, RefundOrderReturnModel>(UrlHelper.UrlRefund, saleRefundModel);
                return operateResult;
            }
            catch (Exception ex)
            {
                return OperateResult<RefundOrderReturnModel>.Fail(ex.Message);
            }
        }
        /// <summary>
        /// 退款查询
        /// 根据ID查询
        ///     根据PaymentId查询 退款方式ID：用于查询订单该退款方式是否退款成功
        ///     根据OrderId查询   退款订单ID：用于查询订单的退款状态-云退单查询
        /// </summary>
        /// <param name="paymentId"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public OperateResult<RefundOrderReturnModel> RefundQuery(long? paymentId=null,long?orderId=null)
        {
            try
            {
                POSRestClient pOSRestClient = new POSRestClient();
                var parame = new Dictionary<string, string>();
                // Both keys are always added, and a missing id is stored as null rather than the
                // empty string the list queries use; for example, RefundQuery(paymentId: 88) gives
                // paymentId "88" and orderId null.
                parame.Add("paymentId", paymentId==null?null:paymentId.ToString());
                parame.Add("orderId", orderId == null ? null : orderId.ToString());

                var operateResult = pOSRestClient.Get<RefundOrderReturnModel>(UrlHelper.UrlRefundQuery, parame);
                return operateResult;
            }
            catch (Exception ex)
            {
                return OperateResult<RefundOrderReturnModel>.Fail(ex.Message);
            }
        }

        /// <summary>
        /// 订单“备注”设置存储到XML中
        /// </summary>
        /// <returns></returns>
        public bool SaveOrderMemoInfo()
        {
            // Only the two flags are written; no other order state is persisted here.
            XmlOrderInfo xmlOrderInfo = new XmlOrderInfo();
            xmlOrderInfo.CanHangOrderMemo = this.CanHangOrderMemo;
            xmlOrderInfo.CanMiniOrderTip = this.CanMiniOrderTip;

            var xmlStr = XmlHelper.ModelToXml(xmlOrderInfo);

            // Returns SaveXml's success flag; GetOrderMemoInfo reads the same PathOrderMemo file.
            return XmlHelper.SaveXml(xmlStr, PathHelper.PathOrderMemo);
        }
        /// <summary>
        /// 从XML中获取信息
        /// </summary>
        public void GetOrderMemoInfo()
        {
            // A missing file keeps the current flag values instead of resetting them.
            if (File.Exists(PathHelper.PathOrderMemo))
            {
                // The file is parsed into XmlOrderInfo, the same shape that SaveOrderMemoInfo
                // writes.
                XmlOrderInfo xmlOrderInfo = XmlHelper.LoadFileToModel<XmlOrderInfo>(PathHelper.PathOrderMemo);

                this.CanHangOrderMemo = xmlOrderInfo.CanHangOrderMemo;
                this.CanMiniOrderTip = xmlOrderInfo.CanMiniOrderTip;
            }
        }
    }
}
