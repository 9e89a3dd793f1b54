/*
 * Relays shortcut actions to whichever handlers listen. A caller invokes a raiser such as
 * SelectPay or AddQty, which fires the matching static event with a null sender on the calling
 * thread. Two public static flags hold shared state: IsLeft is updated by SelectLeftRight, and
 * IsKeyboardOn decides what SelectKeyboard sends. Events with no subscriber are silently skipped.
 */
using System;
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 键盘事件之间的关联方法
    /// </summary>
    public static class KeyEventCenter
    {
        /// <summary>
        /// Holds the last value passed to SelectLeftRight and starts as false.
        /// </summary>
        public static bool IsLeft;
        /// <summary>
        /// SelectKeyboard only reads this flag and nothing in this class writes it. A
        /// KeyboardPressed handler must therefore store the new state here, or every press will
        /// send the same value.
        /// </summary>
        public static bool IsKeyboardOn;
        /// <summary>
        /// 上下事件
        /// </summary>
        public static event EventHandler<bool> UpDownSelected;
        /// <summary>
        /// Forwards the direction flag unchanged; unlike SelectLeftRight, it stores nothing.
        /// </summary>
        public static void SelectUpDown(bool value)
        {
            UpDownSelected?.Invoke(null, value);
        }

        /// <summary>
        /// 左右选择事件
        /// </summary>
        public static event EventHandler<bool> LeftRightSelected;
        public static void SelectLeftRight(bool value)
        {
            // Stored before the event fires, so handlers that read IsLeft already see the new
            // value.
            IsLeft = value;
            LeftRightSelected?.Invoke(null, value);
        }

        /// <summary>
        /// 会员事件
        /// </summary>
        public static event EventHandler MemberSelected;
        public static void SelectMember()
        {
            MemberSelected?.Invoke(null, null);
        }

        /// <summary>
        /// 销售事件
        /// </summary>
        public static event EventHandler SaleSelected;
        public static void SelectSale()
        {
            SaleSelected?.Invoke(null, null);
        }

        /// <summary>
        /// 数量增加事件
        /// </summary>
        public static event EventHandler<bool> QtyAdded;
        /// <summary>
        /// The flag is forwarded as given; how much the quantity changes is left to the handler.
        /// </summary>
        public static void AddQty(bool isAdd)
        {
            QtyAdded?.Invoke(null, isAdd);
        }

        /// <summary>
        /// 改价事件
        /// </summary>
        public static event EventHandler PriceChanged;
        public static void ChangePrice()
        {
            PriceChanged?.Invoke(null, null);
        }

        /// <summary>
        /// 删除事件
        /// </summary>
        public static event EventHandler GoodDeleted;
        public static void DeleteGood()
        {
            GoodDeleted?.Invoke(null, null);
        }

        /// <summary>
        /// 订单挂起事件
        /// </summary>
        public static event EventHandler OrderHanged;
        /// <summary>
        /// Separate from ErpEventCenter.OrderHanged: this one can be raised only through HangOrder,
        /// and listeners of one do not hear the other.
        /// </summary>
        public static void HangOrder()
        {
            OrderHanged?.Invoke(null, null);
        }

        /// <summary>
        /// 赠送事件
        /// </summary>
        public static event EventHandler GoodGifted;
        public static void GiftGood()
        {
            GoodGifted?.Invoke(null, null);
        }

        /// <summary>
        /// 订单折扣事件
        /// </summary>
        public static event EventHandler OrderDiscounted;
        public static void DiscountOrder()
        {
            OrderDiscounted?.Invoke(null, null);
        }

        /// <summary>
        /// 结账事件
        /// </summary>
        public static event EventHandler PaySelected;
        public static void SelectPay()
        {
            PaySelected?.Invoke(null, null);
        }


        /// <summary>
        /// 账单挂起事件
        /// </summary>
        public static event EventHandler BillHanged;
        /// <summary>
        /// BillHanged is also a different event from OrderHanged, so HangBill and HangOrder notify
        /// different subscribers.
        /// </summary>
        public static void HangBill()
        {
            BillHanged?.Invoke(null, null);
        }

        /// <summary>
        /// 现金事件
        /// </summary>
        public static event EventHandler CashSelected;
        /// <summary>
        /// CashSelected, CodeSelected, MemberCardSelected, UnionCardSelected and ShopCardSelected
        /// carry no data, so a handler can tell the payment type only by which event it subscribed
        /// to.
        /// </summary>
        public static void SelectCash()
        {
            CashSelected?.Invoke(null, null);
        }
        /// <summary>
        /// 提货事件
        /// </summary>
        public static event EventHandler BillFreed;
        public static void FreeBill()
        {
            BillFreed?.Invoke(null, null);
        }
        /// <summary>
        /// 聚合码事件
        /// </summary>
        public static event EventHandler CodeSelected;
        public static void SelectCode()
        {
            CodeSelected?.Invoke(null, null);
        }

        /// <summary>
        /// 储值卡事件
        /// </summary>
        public static event EventHandler MemberCardSelected;
        public static void SelectMemberCard()
        {
            MemberCardSelected?.Invoke(null, null);
        }

        /// <summary>
        /// 银联卡事件
        /// </summary>
        public static event EventHandler UnionCardSelected;
        public static void SelectUnionCard()
        {
            UnionCardSelected?.Invoke(null, null);
        }
        /// <summary>
        /// 购物卡事件
        /// </summary>
        public static event EventHandler ShopCardSelected;
        public static void SelectShopCard()
        {
            ShopCardSelected?.Invoke(null, null);
        }
        /// <summary>
        /// 步数兑换事件
        /// </summary>
        public static event EventHandler VoucherSelected;
        public static void SelectVoucher()
        {
            VoucherSelected?.Invoke(null, null);
        }
        /// <summary>
        /// 关闭窗口事件
        /// </summary>
        public static event EventHandler CloseSelected;
        public static void SelectClose()
        {
            CloseSelected?.Invoke(null, null);
        }

        /// <summary>
        /// ESC按键事件
        /// </summary>
        public static event EventHandler EscPressed;
        /// <summary>
        /// EscPressed and CloseSelected are separate, so an Esc press reaches only EscPressed
        /// handlers unless one of them calls SelectClose.
        /// </summary>
        public static void SelectEsc()
        {
            EscPressed?.Invoke(null, null);
        }

        /// <summary>
        /// 帮助按键事件
        /// </summary>
        public static event EventHandler HelpPressed;
        public static void SelectHelp()
        {
            HelpPressed?.Invoke(null, null);
        }

        /// <summary>
        /// 聚焦按键事件
        /// </summary>
        public static event EventHandler FocusPressed;
        public static void SelectFocus()
        {
            FocusPressed?.Invoke(null, null);
        }
        /// <summary>
        /// 小键盘事件
        /// </summary>
        public static event EventHandler<bool> KeyboardPressed;
        public static void SelectKeyboard()
        {
            // Sends the opposite of IsKeyboardOn: with the flag false, handlers receive true. The
            // flag itself is not flipped here.
            KeyboardPressed?.Invoke(null, !IsKeyboardOn);
        }

        /// <summary>
        /// 上班签到事件
        /// </summary>
        public static event EventHandler SignInSelected;
        public static void SelectSignIn()
        {
            SignInSelected?.Invoke(null, null);
        }

        /// <summary>
        /// 交接班
        /// </summary>
        public static event EventHandler NextShiftSelected;
        public static void SelectNextShift()
        {
            NextShiftSelected?.Invoke(null, null);
        }

        /// <summary>
        /// 储值卡支付事件
        /// </summary>
        public static event EventHandler MemberPaySelected;
        /// <summary>
        /// MemberPaySelected differs from MemberCardSelected, and each has its own subscribers.
        /// </summary>
        public static void SelectMemberPay()
        {
            MemberPaySelected?.Invoke(null, null);
        }
    }
}
