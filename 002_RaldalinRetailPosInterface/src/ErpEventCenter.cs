/*
 * Acts as a static event hub for point-of-sale actions. A caller invokes a raiser such as
 * SetCartListUpdated or OnPayResult, and every handler subscribed to the matching static event
 * runs synchronously on the caller's thread. Each raiser only forwards its argument and does
 * nothing when nobody listens. Most raisers pass null as the sender, so handlers must not
 * dereference it. Because the events are static, subscribers stay referenced until they
 * unsubscribe.
 */
using System;
using System.Windows.Input;
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// ERP事件之间的关联方法
    /// </summary>
    public static class ErpEventCenter
    {
        /// <summary>
        /// 扫码事件
        /// </summary>
        public static event EventHandler<string> SaoMaInput;
        /// <summary>
        /// Unlike most raisers here, this one passes the caller's sender through along with the
        /// scanned code.
        /// </summary>
        public static void OnSaoMaInput(object sender, string Code)
        {
            // The null-conditional invoke reads the delegate once, so an unsubscribe on another
            // thread between the check and the call cannot cause a NullReferenceException.
            SaoMaInput?.Invoke(sender, Code);
        }

        /// <summary>
        /// 使用储值卡支付
        /// </summary>
        public static event EventHandler<string> CardPay;
        /// <summary>
        /// Passes the caller's sender and the card code through unchanged.
        /// </summary>
        public static void OnCardPay(object sender, string Code)
        {
            CardPay?.Invoke(sender, Code);
        }

        /// <summary>
        /// The payload is typed as object, so handlers must cast it to whatever type the raiser
        /// sent.
        /// </summary>
        public static event EventHandler<object> PayResult;
        public static void OnPayResult(object sender, object payResult)
        {
            PayResult?.Invoke(sender, payResult);
        }

        /// <summary>
        /// QuickCardPayment and QuickCodePayment carry object payloads the same way PayResult does,
        /// and all three are separate events.
        /// </summary>
        public static event EventHandler<object> QuickCardPayment;
        public static void OnQuickCardPayment(object sender, object payResult)
        {
            QuickCardPayment?.Invoke(sender, payResult);
        }

        public static event EventHandler<object> QuickCodePayment;
        public static void OnQuickCodePayment(object sender, object payResult)
        {
            QuickCodePayment?.Invoke(sender, payResult);
        }

        /// <summary>
        /// 清除产品分类选择事件
        /// </summary>
        public static event EventHandler ProductCategoryTreeClear;
        /// <summary>
        /// EventArgs is null rather than EventArgs.Empty, here and in the other parameterless
        /// raisers, so handlers must not read e.
        /// </summary>
        public static void SetProductCategoryTreeClear()
        {
            ProductCategoryTreeClear?.Invoke(null, null);
        }

        /// <summary>
        /// 购物车清除事件
        /// </summary>
        public static event EventHandler ShoppingCartClear;
        /// <summary>
        /// ShoppingCartClear and CartCleared are separate events; raising one does not raise the
        /// other.
        /// </summary>
        public static void SetShoppingCartClear()
        {
            ShoppingCartClear?.Invoke(null, null);
        }

        /// <summary>
        ///  当前客户变更事件
        /// </summary>
        public static event EventHandler CurrentCustomerUpdated;
        /// <summary>
        /// No data is carried, so handlers learn only that the customer changed, not who the
        /// customer now is.
        /// </summary>
        public static void SetCurrentCustomerUpdated()
        {
            CurrentCustomerUpdated?.Invoke(null, null);
        }

        /// <summary>
        ///  当前营业员变更事件
        /// </summary>
        public static event EventHandler CurrentSalesUpdated;
        public static void SetCurrentSalesUpdated()
        {
            CurrentSalesUpdated?.Invoke(null, null);
        }

        /// <summary>
        /// 挂单数量变更事件
        /// </summary>
        public static event EventHandler GuadanNumUpdated;
        public static void SetGuadanNumUpdated()
        {
            GuadanNumUpdated?.Invoke(null, null);
        }

        /// <summary>
        /// 购物车列表变更事件
        /// </summary>
        public static event EventHandler CartListUpdated;
        /// <summary>
        /// CartListUpdated, CartItemAdded, CartItemDeleted and CartChanged are all separate events.
        /// Raising one does not raise the others, so a caller that changes the cart must raise each
        /// event its listeners need.
        /// </summary>
        public static void SetCartListUpdated()
        {
            CartListUpdated?.Invoke(null, null);
        }

        /// <summary>
        /// 购物车增加购物商品事件
        /// </summary>
        public static event EventHandler CartItemAdded;
        public static void SetCartItemAdded()
        {
            CartItemAdded?.Invoke(null, null);
        }

        /// <summary>
        /// 購物车清除事件
        /// </summary>
        public static event EventHandler CartCleared;
        public static void SetCartClear()
        {
            CartCleared?.Invoke(null, null);
        }

        /// <summary>
        /// 购物车商品删除事件
        /// </summary>
        public static event EventHandler CartItemDeleted;
        public static void SetCartItemDeleted()
        {
            CartItemDeleted?.Invoke(null, null);
        }

        /// <summary>
        /// 订单金额变更事件
        /// </summary>
        public static event EventHandler OrderAmountChanged;
        public static void SetOrderAmountChanged()
        {
            OrderAmountChanged?.Invoke(null, null);
        }

        /// <summary>
        /// 小键盘事件
        /// </summary>
        public static event EventHandler<bool> KeyboardChanged;
        /// <summary>
        /// Carries the requested keypad state. KeyEventCenter.KeyboardPressed is a different event.
        /// </summary>
        public static void SetKeyboard(bool value)
        {
            KeyboardChanged?.Invoke(null, value);
        }

        /// <summary>
        /// 结账完成事件
        /// </summary>
        public static event EventHandler<bool> PayCompleted;
        public static void SetPayCompleted(bool value)
        {
            PayCompleted?.Invoke(null, value);
        }

        public static event EventHandler<bool> RechargePayCompleted;
        /// <summary>
        /// PayCompleted and RechargePayCompleted are independent, so a finished recharge does not
        /// notify PayCompleted handlers.
        /// </summary>
        public static void SetRechargePayCompleted(bool value)
        {
            RechargePayCompleted?.Invoke(null, value);
        }

        /// <summary>
        /// 订单挂起事件
        /// </summary>
        public static event EventHandler OrderHanged;
        /// <summary>
        /// Distinct from KeyEventCenter.OrderHanged; subscribers to one do not hear the other.
        /// </summary>
        public static void SetOrderHanged()
        {
            OrderHanged?.Invoke(null, null);
        }

        /// <summary>
        /// 订单取单事件
        /// </summary>
        public static event EventHandler OrderPicked;
        public static void SetOrderPicked()
        {
            OrderPicked?.Invoke(null, null);
        }

        /// <summary>
        /// 订单详情变更事件
        /// </summary>
        public static event EventHandler OrderDetailChanged;
        public static void SetOrderDetail()
        {
            OrderDetailChanged?.Invoke(null, null);
        }

        /// <summary>
        /// 当前订单变更事件
        /// </summary>
        public static event EventHandler OrderUpdated;
        public static void SetOrderUpdated()
        {
            OrderUpdated?.Invoke(null, null);
        }

        /// <summary>
        /// 获取购物车选中商品
        /// </summary>
        public static event EventHandler CartItemSelected;
        public static void SetCartItemSelected()
        {
            CartItemSelected?.Invoke(null, null);
        }

        /// <summary>
        /// 向购物车添加商品
        /// </summary>
        public static event EventHandler<bool> GoodAdded;
        public static void SetGoodAdded(bool IsWeight)
        {
            GoodAdded?.Invoke(null, IsWeight);
        }

        public static event EventHandler<Key> PreviewKeyDown;
        public static void SetPreviewKeyDown(Key key)
        {
            // The key is logged before handlers run, even when none is subscribed, so a handler
            // that throws still leaves the key in the log.
            LogHelper.Log(key.ToString());
            PreviewKeyDown?.Invoke(null, key);
        }

        /// <summary>
        /// 选中步数兑换金额时，设置支付金额事件
        /// </summary>
        public static event EventHandler<decimal> PayVoucherSelected;
        /// <summary>
        /// The amount is forwarded to handlers as-is, with no rounding or range check here.
        /// </summary>
        public static void SetPayVoucherSelected(decimal value)
        {
            PayVoucherSelected?.Invoke(null, value);
        }
        /// <summary>
        /// 整件商品扫码，增加整件商品事件
        /// </summary>
        public static event EventHandler<string> SortAddCaseUpdated;
        /// <summary>
        /// Forwards the caller's string unchanged, with a null sender.
        /// </summary>
        public static void SetSortAddCaseUpdated(string value)
        {
            SortAddCaseUpdated?.Invoke(null, value);
        }
        /// <summary>
        /// 经营备拣单扫码事件
        /// </summary>
        public static event EventHandler<string> SortScanUpdated;
        /// <summary>
        /// Always raised with null data, so handlers of this string event must accept null.
        /// </summary>
        public static void SetSortScanUpdated()
        {
            SortScanUpdated?.Invoke(null, null);
        }

        /// <summary>
        /// 经营备拣单核对事件
        /// </summary>
        public static event EventHandler<bool> UnsortConformed;
        public static void SetUnsortConformed(bool value)
        {
            UnsortConformed?.Invoke(null, value);
        }

        /// <summary>
        /// 销售小票顶部通知事件
        /// </summary>
        public static event EventHandler<NoticeInfo> NoticeShowed;
        /// <summary>
        /// NoticeShowed and TipShowed (raised by ShowTip) are separate channels with different
        /// payload types, NoticeInfo and MiniTipInfo.
        /// </summary>
        public static void ShowNotice(NoticeInfo value)
        {
            NoticeShowed?.Invoke(null, value);
        }

        /// <summary>
        /// 购物车变更事件
        /// </summary>
        public static event EventHandler CartChanged;
        public static void ChangeCart()
        {
            CartChanged?.Invoke(null, null);
        }

        /// <summary>
        /// 登录事件
        /// </summary>
        public static event EventHandler Logined;
        public static void Login()
        {
            Logined?.Invoke(null, null);
        }

        /// <summary>
        /// 设置座位产品事件
        /// </summary>
        public static event EventHandler<bool> GoodSeatSetCompleted;
        public static void SetGoodSeatCompleted(bool value)
        {
            GoodSeatSetCompleted?.Invoke(null, value);
        }
        /// <summary>
        /// ZoneZhifu里面停止刷脸支付
        /// </summary>
        public static event EventHandler<bool?> PayingMovieCompleted;
        /// <summary>
        /// The nullable bool lets callers pass true, false or null, and handlers must cover all
        /// three.
        /// </summary>
        public static void StopPayingMovie(bool? value)
        {
            PayingMovieCompleted?.Invoke(null, value);
        }

        /// <summary>
        /// 购物车再次刷新
        /// </summary>
        public static event EventHandler<bool> ShopCartReloaded;
        public static void ReloadShopCart(bool isAlive)
        {
            ShopCartReloaded?.Invoke(null, isAlive);
        }

        /// <summary>
        /// 班次时间更新事件
        /// </summary>
        public static event EventHandler<string> ShiftUpdated;
        /// <summary>
        /// The shift value is forwarded as a string, with no parsing here.
        /// </summary>
        public static void UpdateShift(string value)
        {
            ShiftUpdated?.Invoke(null, value);
        }

        /// <summary>
        /// 酒楼模式通知付款
        /// </summary>
        public static event EventHandler PaySelectHandler;
        /// <summary>
        /// PaySelectHandler, PayToCashHandler and PayToCancelHandler are plain events despite their
        /// names, each raised with a null sender and null args.
        /// </summary>
        public static void SetPaySelectHandler()
        {
            PaySelectHandler?.Invoke(null, null);
        }
        /// <summary>
        /// 酒楼模式通过PayZone 支付方式转换处理
        /// </summary>
        public static event EventHandler PayToCashHandler;
        public static void SetPayToCashHandler()
        {
            PayToCashHandler?.Invoke(null, null);
        }
        /// <summary>
        /// 酒楼模式微信退款时取消退款
        /// </summary>
        public static event EventHandler PayToCancelHandler;
        public static void SetPayToCancelHandler()
        {
            PayToCancelHandler?.Invoke(null, null);
        }
        public static event EventHandler RefundQueryHandler;
        /// <summary>
        /// The payment id is boxed and sent as the sender, with null EventArgs. Handlers recover it
        /// by unboxing sender to long.
        /// </summary>
        public static void SetRefundQueryHandler(long paymentId,long OrderId)
        {
            RefundQueryHandler?.Invoke(paymentId, null);
        }

        /// <summary>
        /// 酒楼存在多码产品时，支付前的弹窗选择
        /// </summary>
        public static event EventHandler<object> MultiCodeSelected;
        public static void SelectMultiCode(object value)
        {
            MultiCodeSelected?.Invoke( null,value);
        }
        /// <summary>
        /// 称重数据更新事件
        /// </summary>
        public static event EventHandler<WeightInfo> WeightingUpdated;
        /// <summary>
        /// Handlers run on the calling thread, so when the caller is off the UI thread, any UI
        /// marshaling is left to the handlers.
        /// </summary>
        public static void UpdateWeightingResult (WeightInfo value)
        {
            WeightingUpdated?.Invoke(null, value);
        }

        /// <summary>
        /// 底部通知事件
        /// </summary>
        public static event EventHandler<MiniTipInfo> TipShowed;
        public static void ShowTip(MiniTipInfo value)
        {
            TipShowed?.Invoke(null, value);
        }

        /// <summary>
        /// 订单列表输入框定位事件
        /// </summary>
        public static event EventHandler OrderDirected;

        /// <summary>
        /// Like the other parameterless raisers, this does nothing if no handler has subscribed.
        /// </summary>
        public static void DirectToOrder()
        {
            OrderDirected?.Invoke(null, null);
        }
    }
}
