/*
 * Turns text labels from a print or display template into data from a store's order summary,
 * written against IModelPropertyCollection. GetItems returns lists for repeating sections.
 * GetModelValue turns one label into one string by casting the model and passing the chosen
 * property to Format. Labels for the whole summary expect a StoreOrderCollectDto, while the
 * payment-row labels expect the StorePaymentDayDto rows that GetItems yields. Both methods match
 * labels exactly, keep no state between calls and can be called in any order. An unmatched label
 * gives null from GetItems and an empty string from GetModelValue.
 */
using System.Collections;
using System.Collections.Generic;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 收银机数据属性集合
    /// </summary>
    public class CashierPropertyCollection : IModelPropertyCollection
    {
        /// <summary>
        /// 获取集合
        /// </summary>
        /// <param name="binding">绑定</param>
        /// <param name="model">实体类</param>
        /// <returns>返回集合</returns>
        public IEnumerable GetItems(string binding, object model)
        {
            // Labels are compared exactly and case-sensitively. A null binding matches no case and
            // falls through to return null rather than throwing.
            switch (binding)
            {
                // Returns the summary's own PaymentDay collection with no filter and no total row,
                // so every payment-day entry appears, including ones with zero amounts.
                case "支付方式":
                    {
                        // A model that is not a StoreOrderCollectDto throws InvalidCastException
                        // here. A null model passes the cast but throws NullReferenceException
                        // when its members are read.
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return storeOrderCollectDto.PaymentDay;
                    }
                // Builds the receipt list: a synthetic total row first, then only the payment-day
                // rows whose RealityAmount is above zero.
                case "收款信息":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        // The total row is a fresh StorePaymentDayDto holding only a name, an
                        // amount and a count. Its other fields keep their defaults, so labels that
                        // read them show default values for this row.
                        StorePaymentDayDto storePayment = new StorePaymentDayDto();
                        storePayment.PayWayName = "合计";
                        // The total takes SaleAmount and SaleNum straight from the summary instead
                        // of adding up the rows below it. The printed total therefore need not
                        // equal the sum of the rows listed.
                        storePayment.RealityAmount = storeOrderCollectDto.SaleAmount;
                        storePayment.RealityNum = storeOrderCollectDto.SaleNum;
                        List<StorePaymentDayDto> rows = new List<StorePaymentDayDto>();
                        // Adding the total before the loop keeps it at index 0, so it comes out
                        // ahead of the detail rows.
                        rows.Add(storePayment);

                        foreach (StorePaymentDayDto item in storeOrderCollectDto.PaymentDay)
                        {
                            // The test is strictly greater than zero, so a row with 0 or a
                            // negative RealityAmount is left out. For example, rows with 0, 12.50
                            // and -3 give a list of the total plus only the 12.50 row. Iteration
                            // follows PaymentDay's own order, and a null PaymentDay throws here.
                            if (item.RealityAmount > 0m)
                            {
                                rows.Add(item);
                            }
                        }

                        return rows;
                    }

                // Builds the refund list in the same shape as the receipt list: a total row built
                // from the summary's RefundAmount and RefundNum, followed by chosen payment-day
                // rows.
                case "退款信息":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        StorePaymentDayDto storePayment = new StorePaymentDayDto();
                        storePayment.PayWayName = "合计";
                        storePayment.RefundAmount = storeOrderCollectDto.RefundAmount;
                        storePayment.RefundNum = storeOrderCollectDto.RefundNum;
                        List<StorePaymentDayDto> rows = new List<StorePaymentDayDto>();
                        rows.Add(storePayment);

                        foreach (StorePaymentDayDto item in storeOrderCollectDto.PaymentDay)
                        {
                            // Only rows with a RefundAmount below zero are kept, which treats
                            // refund amounts as negative values. For example, rows with 0, -15 and
                            // 8 give the total plus only the -15 row. A positive or zero
                            // RefundAmount is skipped.
                            if (item.RefundAmount < 0m)
                            {
                                rows.Add(item);
                            }
                        }

                        return rows;
                    }
            }

            // Reached for any binding not listed above.
            return null;
        }

        /// <summary>
        /// 获取实体类对应的字段
        /// </summary>
        /// <param name="model">实体类</param>
        /// <param name="bindingText">自动绑定</param>
        /// <param name="formatText">格式化内容</param>
        /// <returns>返回字符串</returns>
        public string GetModelValue(object model, string bindingText, string formatText)
        {
            // Each case casts the model to the type that label needs, picks one property and
            // returns the result of Format. That call gets the value, the caller's formatText and
            // a default pattern, or null where none is given.
            switch (bindingText)
            {
                // The text fields, store name and store ID, pass null as the default pattern, so
                // only formatText can shape them.
                case "门店名称":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.StoreName, formatText, null);
                    }

                case "门店ID":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.StoreId, formatText, null);
                    }

                case "首笔时间":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        // The default pattern gives a four-digit year, month and day, then a
                        // 24-hour time to the second. The same pattern is used for LastTime below.
                        return this.Format(storeOrderCollectDto.FirstTime, formatText, "yyyy-MM-dd HH:mm:ss");
                    }

                case "末笔时间":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.LastTime, formatText, "yyyy-MM-dd HH:mm:ss");
                    }

                // This case needs no model and no cast, so it works even with a null model. It
                // reads the local clock at the moment of the call, so two calls for the same
                // template can give different times.
                case "打印时间":
                    return this.Format(System.DateTime.Now, formatText, null);

                case "净销售额":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        // "N2" is the standard .NET numeric format for two decimal places with
                        // group separators. Under a culture that uses commas and points, 1234.5
                        // becomes "1,234.50". Every amount label below uses it by default.
                        return this.Format(storeOrderCollectDto.PureSaleAmount, formatText, "N2");
                    }

                case "净销售额笔数":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        // "0.##" is a custom pattern that drops trailing zeros and keeps at most
                        // two decimals: 3 prints as "3" and 2.5 as "2.5". Every count label uses
                        // it by default. This count reads RealSaleNum, the same property behind
                        // 营业笔数.
                        return this.Format(storeOrderCollectDto.RealSaleNum, formatText, "0.##");
                    }

                case "销售订单":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        // 销售订单 and 销售小计 both read SaleAmount, and 销售订单笔数 and 销售笔数 both read
                        // SaleNum. A change to one pair should be matched in the other.
                        return this.Format(storeOrderCollectDto.SaleAmount, formatText, "N2");
                    }

                case "销售订单笔数":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.SaleNum, formatText, "0.##");
                    }

                case "退款订单":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.RefundAmount, formatText, "N2");
                    }

                case "退款订单笔数":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.RefundNum, formatText, "0.##");
                    }

                case "免单订单":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        // The amount for this label is the integer constant 0 whatever the model
                        // holds, while its count below comes from NoMoneyNum. 免单小计 follows the
                        // same pattern.
                        return this.Format(0, formatText, "N2");
                    }

                case "免单订单笔数":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.NoMoneyNum, formatText, "0.##");
                    }

                case "抹零订单":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.WipeZeroAmount, formatText, "N2");
                    }

                case "抹零订单笔数":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.WipeZeroNum, formatText, "0.##");
                    }

                // The labels starting with 新 are aliases. Each one reads the same property as its
                // counterpart without the prefix; for example, 新商品优惠 and 商品优惠 both read
                // AutomaticPreferentialAmount.
                case "新商品优惠":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.AutomaticPreferentialAmount, formatText, "N2");
                    }

                case "新商品优惠笔数":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.AutomaticPreferentialNum, formatText, "0.##");
                    }

                case "新整单优惠":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.ManualPreferentialAmount, formatText, "N2");
                    }

                case "新整单优惠笔数":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.ManualPreferentialNum, formatText, "0.##");
                    }

                // MemberBalanceAmount and MemberBalanceNum are read here and again under 钱包余额 and
                // 钱包余额笔数, so those two label pairs always print the same values.
                case "会员钱包消费":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.MemberBalanceAmount, formatText, "N2");
                    }

                case "会员钱包消费笔数":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.MemberBalanceNum, formatText, "0.##");
                    }

                case "会员钱包退款":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.MemberBalanceRefundAmount, formatText, "N2");
                    }

                case "会员钱包退款笔数":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        // The refund count reads MemberBalanceRefundCount, not a property ending
                        // in Num like its neighbours.
                        return this.Format(storeOrderCollectDto.MemberBalanceRefundCount, formatText, "0.##");
                    }

                case "新积分抵现":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.IntegralDeductionAmount, formatText, "N2");
                    }

                case "新积分抵现笔数":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        // The cash-out-by-points count reads DeductionNum, which 积分抵现笔数 reads as
                        // well.
                        return this.Format(storeOrderCollectDto.DeductionNum, formatText, "0.##");
                    }

                case "新会员充值":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.MemberRechargeAmount, formatText, "N2");
                    }

                case "新会员充值笔数":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.MemberRechargeNum, formatText, "0.##");
                    }

                case "营业合计":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        // The business total reads RealSaleAmount, while 净销售额 above reads
                        // PureSaleAmount. Both 净销售额笔数 and 营业笔数 read RealSaleNum.
                        return this.Format(storeOrderCollectDto.RealSaleAmount, formatText, "N2");
                    }

                case "营业笔数":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.RealSaleNum, formatText, "0.##");
                    }

                case "实收合计":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        // ActualTotalAmount and ActualTotalNum are reached only through the 实收
                        // labels.
                        return this.Format(storeOrderCollectDto.ActualTotalAmount, formatText, "N2");
                    }

                case "实收笔数":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.ActualTotalNum, formatText, "0.##");
                    }

                case "销售小计":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.SaleAmount, formatText, "N2");
                    }

                case "销售笔数":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.SaleNum, formatText, "0.##");
                    }

                case "销售收款":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        // The property names are written here exactly as the DTO declares them,
                        // spelling included. Renaming them on the DTO means updating these two
                        // cases.
                        return this.Format(storeOrderCollectDto.NoMemberRechargePaymenAmount, formatText, "N2");
                    }

                case "销售收款笔数":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.NoMemberRechargePaymenNum, formatText, "0.##");
                    }

                case "挂账小计":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        // HangAmount and HangNum are reached only through the 挂账 labels.
                        return this.Format(storeOrderCollectDto.HangAmount, formatText, "N2");
                    }

                case "挂账笔数":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.HangNum, formatText, "0.##");
                    }

                case "免单小计":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        // Same fixed zero amount as 免单订单, with the count again taken from
                        // NoMoneyNum.
                        return this.Format(0, formatText, "N2");
                    }

                case "免单笔数":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.NoMoneyNum, formatText, "0.##");
                    }

                case "抹零小计":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.WipeZeroAmount, formatText, "N2");
                    }

                case "抹零笔数":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.WipeZeroNum, formatText, "0.##");
                    }

                case "商品优惠":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.AutomaticPreferentialAmount, formatText, "N2");
                    }

                case "商品优惠笔数":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.AutomaticPreferentialNum, formatText, "0.##");
                    }

                case "整单优惠":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.ManualPreferentialAmount, formatText, "N2");
                    }

                case "整单优惠笔数":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.ManualPreferentialNum, formatText, "0.##");
                    }

                case "退款小计":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        // RefundAmount and RefundNum are also read by 退款订单 and its count, and by
                        // the total row that GetItems builds for 退款信息.
                        return this.Format(storeOrderCollectDto.RefundAmount, formatText, "N2");
                    }

                case "退款小计笔数":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.RefundNum, formatText, "0.##");
                    }

                case "会员消费":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.MemberAmount, formatText, "N2");
                    }

                case "会员消费笔数":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.MemberNum, formatText, "0.##");
                    }

                case "会员充值":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.MemberRechargeAmount, formatText, "N2");
                    }

                case "会员充值笔数":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.MemberRechargeNum, formatText, "0.##");
                    }

                case "钱包余额":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.MemberBalanceAmount, formatText, "N2");
                    }

                case "钱包余额笔数":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.MemberBalanceNum, formatText, "0.##");
                    }

                case "会员卡":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        // MemberCardAmount and MemberCardNum are reached only through these
                        // labels.
                        return this.Format(storeOrderCollectDto.MemberCardAmount, formatText, "N2");
                    }

                case "会员卡笔数":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.MemberCardNum, formatText, "0.##");
                    }

                case "积分抵现":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.IntegralDeductionAmount, formatText, "N2");
                    }

                case "积分抵现笔数":
                    {
                        StoreOrderCollectDto storeOrderCollectDto = (StoreOrderCollectDto)model;
                        return this.Format(storeOrderCollectDto.DeductionNum, formatText, "0.##");
                    }

                // From here on the model must be a StorePaymentDayDto, which is the type of the
                // rows GetItems yields. Passing a StoreOrderCollectDto with these labels throws
                // InvalidCastException.
                case "收款方式":
                    {
                        StorePaymentDayDto storePayment = (StorePaymentDayDto)model;
                        return this.Format(storePayment.PayWayName, formatText, null);
                    }

                case "收款金额":
                    {
                        StorePaymentDayDto storePayment = (StorePaymentDayDto)model;
                        // For the total row made in GetItems, this prints the summary's
                        // SaleAmount, since that is what the row's RealityAmount was given.
                        return this.Format(storePayment.RealityAmount, formatText, "N2");
                    }

                case "收款笔数":
                    {
                        StorePaymentDayDto storePayment = (StorePaymentDayDto)model;
                        return this.Format(storePayment.RealityNum, formatText, "0.##");
                    }

                // 退款方式 and 收款方式 both print PayWayName. On a total row from GetItems, that name is
                // the label string 合计.
                case "退款方式":
                    {
                        StorePaymentDayDto storePayment = (StorePaymentDayDto)model;
                        return this.Format(storePayment.PayWayName, formatText, null);
                    }

                case "退款金额":
                    {
                        StorePaymentDayDto storePayment = (StorePaymentDayDto)model;
                        // Refund rows chosen by GetItems carry negative amounts, so "N2" prints
                        // them with a minus sign unless formatText overrides it.
                        return this.Format(storePayment.RefundAmount, formatText, "N2");
                    }

                case "退款笔数":
                    {
                        StorePaymentDayDto storePayment = (StorePaymentDayDto)model;
                        return this.Format(storePayment.RefundNum, formatText, "0.##");
                    }
            }

            // Unmatched or null labels give an empty string rather than null.
            return "";
        }
    }
}
