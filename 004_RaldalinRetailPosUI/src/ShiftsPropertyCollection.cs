/*
 * Turns a shift-handover record into the text and row lists a printable report template asks for,
 * keyed by the template's binding names. GetItems serves repeating sections: it returns the
 * payment or refund breakdown with a totals row placed first. GetModelValue serves single fields:
 * it casts the model, picks one value and passes it to Format with the template's formatText and,
 * for most fields, a default pattern. Rows returned by GetItems come back into GetModelValue under
 * the per-row bindings near the end of the switch. Both methods hold no state, so calls can come
 * in any order.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// Binding names are matched by exact, case-sensitive string comparison, so a key renamed in a
    /// template must be renamed in both methods' switches too.
    /// </summary>
    public class ShiftsPropertyCollection : IModelPropertyCollection
    {
        /// <summary>
        /// Returns the rows for a repeating section, or null for any binding that is not one of the
        /// two list sections.
        /// </summary>
        public IEnumerable GetItems(string binding, object model)
        {
            switch (binding)
            {
                // The model must be a ShiftsFlowingDto; any other type makes the cast throw
                // InvalidCastException.
                case "收款信息":
                    var shifts = (ShiftsFlowingDto)model;
                    // The totals row sums every group entry, e.g. entries with TotalAmount 10 and
                    // 5.5 and TotalCount 2 and 1 give 15.5 and 3; an empty PaymentGroup gives 0
                    // and 0, while a null one makes Sum throw ArgumentNullException.
                    var paywaySummary = new PayWayReceiptStatisticsDto()
                    {
                        PayWayName = "合计",
                        TotalAmount = shifts.PaymentGroup.Sum(o => o.TotalAmount),
                        TotalCount = shifts.PaymentGroup.Sum(o => o.TotalCount),
                    };
                    // A new list is built so that the totals row comes first and the DTO's own
                    // PaymentGroup collection is left unchanged.
                    List<PayWayReceiptStatisticsDto> lst = new List<PayWayReceiptStatisticsDto>();
                    lst.Add(paywaySummary);
                    // Group entries follow the totals row in their source order; the result always
                    // holds one more row than the group, so an empty group still yields the single
                    // totals row.
                    foreach(var single in shifts.PaymentGroup)
                    {
                        lst.Add(single);
                    }
                    return lst;
                // Same construction as the payment section but over RefundGroup, so the refund
                // section also opens with its 合计 totals row.
                case "退款信息":
                    var shifts1 = (ShiftsFlowingDto)model;
                    var paywaySummary1 = new PayWayReceiptStatisticsDto()
                    {
                        PayWayName = "合计",
                        TotalAmount = shifts1.RefundGroup.Sum(o => o.TotalAmount),
                        TotalCount = shifts1.RefundGroup.Sum(o => o.TotalCount),
                    };
                    List<PayWayReceiptStatisticsDto> lst1 = new List<PayWayReceiptStatisticsDto>();
                    lst1.Add(paywaySummary1);
                    foreach (var single in shifts1.RefundGroup)
                    {
                        lst1.Add(single);
                    }
                    return lst1;
                // Null here differs from GetModelValue's fallback, which returns an empty string
                // for unknown keys.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Maps one field binding to its formatted text; the case chooses both the expected model
        /// type and the default pattern, and unknown bindings give an empty string.
        /// </summary>
        public string GetModelValue(object model, string bindingText, string formatText)
        {
            switch (bindingText)
            {
                // The store name and store id come from the current login's store rather than from
                // the model, yet these cases still require a ShiftsFlowingDto because of the cast.
                case "门店名称":
                    var shifts = (ShiftsFlowingDto)model;
                    return this.Format(Api.LoginService.CurrentLoginUserInfo.Store.StoreName, formatText);
                case "门店ID":
                    var shifts1 = (ShiftsFlowingDto)model;
                    return this.Format(Api.LoginService.CurrentLoginUserInfo.Store.Id, formatText);
                // Text fields such as the employee and shift name pass no default pattern, unlike
                // the amount, count and time fields below.
                case "员工":
                    var shifts2 = (ShiftsFlowingDto)model;
                    return this.Format(shifts2.CreateName, formatText);
                case "班次":
                    var shifts3 = (ShiftsFlowingDto)model;
                    return this.Format(shifts3.ShiftsName, formatText);
                // Amounts use the .NET pattern N2, which gives two decimals with group separators,
                // e.g. 1234.5 becomes 1,234.50 in a culture that uses commas.
                case "上班余额":
                    var shifts4 = (ShiftsFlowingDto)model;
                    return this.Format(shifts4.StartAmount, formatText, "N2");
                case "下放余额":
                    var shifts5 = (ShiftsFlowingDto)model;
                    return this.Format(shifts5.EndAmount, formatText, "N2");
                // Both ends of the period get the same formatText and default pattern and are
                // joined with " ~ ", e.g. 2000-01-01 08:00:00 ~ 2000-01-01 20:00:00.
                case "统计时间":
                    var shifts6 = (ShiftsFlowingDto)model;
                    return this.Format(shifts6.CreateTime, formatText,"yyyy-MM-dd HH:mm:ss") + " ~ "
                         + this.Format(shifts6.PassTime, formatText, "yyyy-MM-dd HH:mm:ss");
                case "首笔时间":
                    var shifts7 = (ShiftsFlowingDto)model;
                    return this.Format(shifts7.FirstOrderTime, formatText, "yyyy-MM-dd HH:mm:ss");
                case "末笔时间":
                    var shifts8 = (ShiftsFlowingDto)model;
                    return this.Format(shifts8.LastOrderTime, formatText, "yyyy-MM-dd HH:mm:ss");
                // The only case that reads nothing from the model: it formats the clock time at
                // the moment of the call, with no default pattern, so the model may be of any type
                // or null.
                case "打印时间":
                    return this.Format(DateTime.Now, formatText);
                case "净销售额":
                    var shifts9 = (ShiftsFlowingDto)model;
                    return this.Format(shifts9.SaleAmount, formatText, "N2");
                // Counts use the pattern 0.##, which shows up to two decimals and drops trailing
                // zeros, so 12 prints as 12 and 2.5 as 2.5.
                case "净销售额笔数":
                    var shifts10 = (ShiftsFlowingDto)model;
                    return this.Format(shifts10.SaleCount, formatText, "0.##");
                case "销售订单":
                    var shifts11 = (ShiftsFlowingDto)model;
                    return this.Format(shifts11.SaleOnlyAmount, formatText, "N2");
                case "销售订单笔数":
                    var shifts12 = (ShiftsFlowingDto)model;
                    return this.Format(shifts12.SaleOnlyCount, formatText, "0.##");
                case "退款订单":
                    var shifts13 = (ShiftsFlowingDto)model;
                    return this.Format(shifts13.ReturnAmount, formatText, "N2");
                case "退款订单笔数":
                    var shifts14 = (ShiftsFlowingDto)model;
                    return this.Format(shifts14.ReturnCount, formatText, "0.##");
                case "免单订单":
                    var shifts15 = (ShiftsFlowingDto)model;
                    return this.Format(0, formatText, "N2");
                case "免单订单笔数":
                    var shifts16 = (ShiftsFlowingDto)model;
                    return this.Format(shifts16.FreeSheetCount, formatText, "0.##");
                case "抹零订单":
                    var shifts17 = (ShiftsFlowingDto)model;
                    return this.Format(shifts17.MolingAmount, formatText, "N2");
                case "抹零订单笔数":
                    var shifts18 = (ShiftsFlowingDto)model;
                    return this.Format(shifts18.MolingCount, formatText, "0.##");
                // The bindings prefixed with 新 read the same properties as their plain
                // counterparts further down, e.g. this one and 商品优惠 both read
                // DiscountProductAmount, so changing one mapping without the other makes the two
                // disagree.
                case "新商品优惠":
                    var shifts19 = (ShiftsFlowingDto)model;
                    return this.Format(shifts19.DiscountProductAmount, formatText, "N2");
                case "新商品优惠笔数":
                    var shifts20 = (ShiftsFlowingDto)model;
                    return this.Format(shifts20.DiscountProductCount, formatText, "0.##");
                case "新整单优惠":
                    var shifts21 = (ShiftsFlowingDto)model;
                    return this.Format(shifts21.DiscountOrderAmount, formatText, "N2");
                case "新整单优惠笔数":
                    var shifts22 = (ShiftsFlowingDto)model;
                    return this.Format(shifts22.DiscountOrderCount, formatText, "0.##");
                case "会员钱包消费":
                    var shifts23 = (ShiftsFlowingDto)model;
                    return this.Format(shifts23.MemberBalanceAmount, formatText, "N2");
                case "会员钱包消费笔数":
                    var shifts24 = (ShiftsFlowingDto)model;
                    return this.Format(shifts24.MemberBalanceCount, formatText, "0.##");
                case "会员钱包退款":
                    var shifts25 = (ShiftsFlowingDto)model;
                    return this.Format(shifts25.MemberBalanceRefundAmount, formatText, "N2");
                case "会员钱包退款笔数":
                    var shifts26 = (ShiftsFlowingDto)model;
                    return this.Format(shifts26.MemberBalanceRefundCount, formatText, "0.##");
                case "新积分抵现":
                    var shifts27 = (ShiftsFlowingDto)model;
                    return this.Format(shifts27.IntegralDeductionAmount, formatText, "N2");
                case "新积分抵现笔数":
                    var shifts28 = (ShiftsFlowingDto)model;
                    return this.Format(shifts28.IntegralDeductionNum, formatText, "0.##");
                case "新会员充值":
                    var shifts29 = (ShiftsFlowingDto)model;
                    return this.Format(shifts29.RechargeAmount, formatText, "N2");
                case "新会员充值笔数":
                    var shifts30 = (ShiftsFlowingDto)model;
                    return this.Format(shifts30.RechargeCount, formatText, "0.##");
                // Business totals, receipts and sales receipts each map to their own DTO
                // properties; their values come from the DTO as given and are not computed here.
                case "营业合计":
                    var shifts31 = (ShiftsFlowingDto)model;
                    return this.Format(shifts31.BusinessAmount, formatText, "N2");
                case "营业笔数":
                    var shifts32 = (ShiftsFlowingDto)model;
                    return this.Format(shifts32.BusinessCount, formatText, "0.##");
                case "实收合计":
                    var shifts33 = (ShiftsFlowingDto)model;
                    return this.Format(shifts33.ReceiptsAmount, formatText, "N2");
                case "实收笔数":
                    var shifts34 = (ShiftsFlowingDto)model;
                    return this.Format(shifts34.ReceiptsCount, formatText, "0.##");
                case "销售收款":
                    var shifts35 = (ShiftsFlowingDto)model;
                    return this.Format(shifts35.SaleReceiptsAmount, formatText, "N2");
                case "销售收款笔数":
                    var shifts36 = (ShiftsFlowingDto)model;
                    return this.Format(shifts36.SaleReceiptsCount, formatText, "0.##");
                // Reads the same SaleAmount and SaleCount as the 净销售额 bindings above, so both
                // labels always print the same figures.
                case "销售小计":
                    var shifts37 = (ShiftsFlowingDto)model;
                    return this.Format(shifts37.SaleAmount, formatText, "N2");
                case "销售笔数":
                    var shifts38 = (ShiftsFlowingDto)model;
                    return this.Format(shifts38.SaleCount, formatText, "0.##");
                case "挂账小计":
                    var shifts39 = (ShiftsFlowingDto)model;
                    return this.Format(shifts39.SettleAmount, formatText, "N2");
                case "挂账笔数":
                    var shifts40 = (ShiftsFlowingDto)model;
                    return this.Format(shifts40.SettleCount, formatText, "0.##");
                case "免单小计":
                    var shifts41 = (ShiftsFlowingDto)model;
                    return this.Format(0, formatText, "N2");
                case "免单笔数":
                    var shifts42 = (ShiftsFlowingDto)model;
                    return this.Format(shifts42.FreeSheetCount, formatText, "0.##");
                case "抹零小计":
                    var shifts43 = (ShiftsFlowingDto)model;
                    return this.Format(shifts43.MolingAmount, formatText, "N2");
                case "抹零笔数":
                    var shifts44 = (ShiftsFlowingDto)model;
                    return this.Format(shifts44.MolingCount, formatText, "0.##");
                case "商品优惠":
                    var shifts45 = (ShiftsFlowingDto)model;
                    return this.Format(shifts45.DiscountProductAmount, formatText, "N2");
                case "商品优惠笔数":
                    var shifts46 = (ShiftsFlowingDto)model;
                    return this.Format(shifts46.DiscountProductCount, formatText, "0.##");
                case "整单优惠":
                    var shifts47 = (ShiftsFlowingDto)model;
                    return this.Format(shifts47.DiscountOrderAmount, formatText, "N2");
                case "整单优惠笔数":
                    var shifts48 = (ShiftsFlowingDto)model;
                    return this.Format(shifts48.DiscountOrderCount, formatText, "0.##");
                // The refund subtotal reads ReturnablesAmount and ReturnablesCount, not the
                // ReturnAmount and ReturnCount used by the 退款订单 bindings above.
                case "退款小计":
                    var shifts49 = (ShiftsFlowingDto)model;
                    return this.Format(shifts49.ReturnablesAmount, formatText, "N2");
                case "退款小计笔数":
                    var shifts50 = (ShiftsFlowingDto)model;
                    return this.Format(shifts50.ReturnablesCount, formatText, "0.##");
                case "会员消费":
                    var shifts51 = (ShiftsFlowingDto)model;
                    return this.Format(shifts51.MemberAmount, formatText, "N2");
                case "会员消费笔数":
                    var shifts52 = (ShiftsFlowingDto)model;
                    return this.Format(shifts52.MemberCount, formatText, "0.##");
                // Member recharge, wallet balance and points redemption read the same properties
                // as the 新会员充值, 会员钱包消费 and 新积分抵现 bindings above.
                case "会员充值":
                    var shifts53 = (ShiftsFlowingDto)model;
                    return this.Format(shifts53.RechargeAmount, formatText, "N2");
                case "会员充值笔数":
                    var shifts54 = (ShiftsFlowingDto)model;
                    return this.Format(shifts54.RechargeCount, formatText, "0.##");
                case "钱包余额":
                    var shifts55 = (ShiftsFlowingDto)model;
                    return this.Format(shifts55.MemberBalanceAmount, formatText, "N2");
                case "钱包余额笔数":
                    var shifts56 = (ShiftsFlowingDto)model;
                    return this.Format(shifts56.MemberBalanceCount, formatText, "0.##");
                // The member card bindings read the ShoppingCarAmount and ShoppingCarCount
                // properties.
                case "会员卡":
                    var shifts57 = (ShiftsFlowingDto)model;
                    return this.Format(shifts57.ShoppingCarAmount, formatText, "N2");
                case "会员卡笔数":
                    var shifts58 = (ShiftsFlowingDto)model;
                    return this.Format(shifts58.ShoppingCarCount, formatText, "0.##");
                case "积分抵现":
                    var shifts59 = (ShiftsFlowingDto)model;
                    return this.Format(shifts59.IntegralDeductionAmount, formatText, "N2");
                case "积分抵现笔数":
                    var shifts60 = (ShiftsFlowingDto)model;
                    return this.Format(shifts60.IntegralDeductionNum, formatText, "0.##");
                // From here on the model is one PayWayReceiptStatisticsDto row of the kind
                // GetItems returns, including its totals row, so a ShiftsFlowingDto passed here
                // makes the cast throw.
                case "收款方式":
                    var paywas = (PayWayReceiptStatisticsDto)model;
                    return this.Format(paywas.PayWayName, formatText);
                case "收款金额":
                    var paywas1 = (PayWayReceiptStatisticsDto)model;
                    return this.Format(paywas1.TotalAmount, formatText, "N2");
                case "收款笔数":
                    var paywas2 = (PayWayReceiptStatisticsDto)model;
                    return this.Format(paywas2.TotalCount, formatText, "0.##");
                // The refund-row bindings read the same three row fields as the payment-row
                // bindings, so the two sections differ only in which GetItems list supplied the
                // row.
                case "退款方式":
                    var paywas3 = (PayWayReceiptStatisticsDto)model;
                    return this.Format(paywas3.PayWayName, formatText);
                case "退款金额":
                    var paywas4 = (PayWayReceiptStatisticsDto)model;
                    return this.Format(paywas4.TotalAmount, formatText, "N2");
                case "退款笔数":
                    var paywas5 = (PayWayReceiptStatisticsDto)model;
                    return this.Format(paywas5.TotalCount, formatText, "0.##");
                // An unknown binding gives an empty string rather than null, so a misspelled
                // template key prints as blank text instead of failing.
                default:
                    return "";
            }
        }
    }
}
