/*
 * Turns print-template binding names into strings for a sale or refund order. GetItems gives the
 * template the order's Details for the "订单" repeating block. GetModelValue maps each binding name
 * to a value from the order, from one of its detail rows, or from live services (login, member
 * lookup, shopping cart), and passes most values through the Format extension with a fallback
 * format string. Order-level and row-level bindings cast the model to different types, so the
 * caller must pass the object that matches the binding. Unknown binding names give an empty
 * string.
 */
using System;
using System.Collections;
using System.Linq;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 订单属性集。
    /// </summary>
    public class OrderPropertyCollection : IModelPropertyCollection
    {
        public OrderPropertyCollection()
        {
        }

        /// <summary>
        /// Only the "订单" binding has a repeating list; any other name, including null, returns
        /// null.
        /// </summary>
        public IEnumerable GetItems(string binding, object model)
        {
            switch (binding)
            {
                case "订单":
                    // 流水明细
                    var orderModel = (SaleOrderInfoModel) model;
                    // The model must be a SaleOrderInfoModel here, because the direct cast throws
                    // on any other type.
                    return orderModel.Details;
            }

            return null;
        }

        public string GetModelValue(object model, string bindingText, string formatText)
        {
            // Each case casts the model again, so one call can read either an order or a detail
            // row, depending on the binding.
            switch (bindingText)
            {
                case "当前时间":
                    return this.Format(DateTime.Now, formatText, "yyyy-MM-dd HH:mm:ss");
                case "门店":
                    return this.Format(Api.LoginService.CurrentLoginUserInfo.Store.StoreName, formatText, null);
                case "服务电话":
                    // When the logged-in store has no phone number, the fixed literal is printed
                    // instead.
                    return this.Format(Api.LoginService.CurrentLoginUserInfo.Store.StoreTel ?? "4000-000-000", formatText, null);
                case "设备号":
                    var saleOrder1 = (SaleOrderInfoModel) model;
                    return this.Format(saleOrder1.MachineNo ?? string.Empty, formatText, null);
                case "收银员":
                    var saleOrder = (SaleOrderInfoModel) model;
                    return this.Format(saleOrder.CashierName ?? string.Empty, formatText, null);
                case "流水号":
                    var saleOrderModel = (SaleOrderInfoModel) model;
                    return this.Format(saleOrderModel.OrderNo, formatText, null);
                case "件数":
                    var saleOrderModel1 = (SaleOrderInfoModel) model;
                    // The fallback "0.####" shows up to four decimals and drops trailing zeros, so
                    // 2.5000 prints as 2.5.
                    return this.Format(saleOrderModel1.ProductTotalNum, formatText, "0.####"); //订单数量
                case "应收":
                    var saleOrderModel2 = (SaleOrderInfoModel) model;
                    return this.Format(saleOrderModel2.OrderAmount, formatText, "N2");
                case "订单类型":
                    var saleOrderModel3 = (SaleOrderInfoModel) model;
                    var prefixStr = "";
                    // The reprint marker is put in front of both order types.
                    if (saleOrderModel3.IsRePrintOrder) prefixStr = "【重打印】";
                    // Every type other than Refund prints as 销售单.
                    switch (saleOrderModel3.Type)
                    {
                        case EOrderType.Refund:
                            return prefixStr + "退货单";
                        default:
                            return prefixStr + "销售单";
                    }
                case "抹零":
                    var saleOrderModel4 = (SaleOrderInfoModel) model;
                    return this.Format(saleOrderModel4.WipeZeroAmount, formatText, "N2");
                case "实收":
                    var saleOrderModel5 = (SaleOrderInfoModel) model;
                    return this.Format(saleOrderModel5.PaymentAmount, formatText, "N2"); //保留2个小数
                case "找零":
                    var saleOrderModel6 = (SaleOrderInfoModel) model;
                    return this.Format(saleOrderModel6.FindOutAmount, formatText, "N2");
                case "订单金额":
                    var saleOrderModel7 = (SaleOrderInfoModel) model;
                    // The order amount is the product total minus the automatic discount. For
                    // example, 100 − 15 prints 85.00 under N2.
                    return this.Format(saleOrderModel7.ProductTotalAmount - saleOrderModel7.AutomaticPreferentialAmount,
                        formatText, "N2"); //订单金额
                case "整单优惠":
                    var saleOrderModel8 = (SaleOrderInfoModel) model;
                    return this.Format(saleOrderModel8.ManualPreferentialAmount, formatText, "N2");
                case "商品优惠":
                    var saleOrderModel9 = (SaleOrderInfoModel) model;
                    return this.Format(saleOrderModel9.AutomaticPreferentialAmount, formatText, "N2");
                case "积分抵现":
                    var saleOrderModel10 = (SaleOrderInfoModel) model;
                    return this.Format(saleOrderModel10.IntegralDeductionAmount, formatText, "N2");
                case "结算方式":
                    var saleOrderType = "";
                    var saleOrderModel11 = (SaleOrderInfoModel) model;
                    // NoMoney and Hang set a leading label. Other bill types start from an empty
                    // string.
                    if (saleOrderModel11.BillType == EOrderBillType.NoMoney) saleOrderType = "免单";
                    if (saleOrderModel11.BillType == EOrderBillType.Hang) saleOrderType = "挂账";
                    if (saleOrderModel11.PaymentDetails.Count() > 0)
                    {
                        foreach (var item in saleOrderModel11.PaymentDetails)
                        {
                            // Each payment way is followed by "、", and the loop adds no separator
                            // after the label.
                            saleOrderType = saleOrderType + item.PayWayName + "、";
                        }

                        // This drops the last "、". For example, Hang with ways A and B builds
                        // "挂账A、B、" and returns "挂账A、B". With no payments, only the label (or "")
                        // is returned.
                        saleOrderType = saleOrderType.Substring(0, saleOrderType.Length - 1);
                    }

                    // This value is returned as built and never goes through Format.
                    return saleOrderType;
                case "订单时间":
                    var saleOrderModel12 = (SaleOrderInfoModel) model;
                    return this.Format(saleOrderModel12.CreateTime, formatText, "yyyy-MM-dd HH:mm:ss");
                case "条码":
                    // Row-level bindings from here through "原价" cast to SaleOrderDetailsModel, so
                    // the caller must pass a detail row, not the order.
                    var saleOrderModel13 = (SaleOrderDetailsModel) model;
                    return this.Format(saleOrderModel13.BarCode, formatText, null);
                case "品名":
                    var saleOrderModel14 = (SaleOrderDetailsModel) model;
                    var ProductSkuNameStr =
                        string.IsNullOrEmpty(saleOrderModel14.ProductSkuName) ? "" : "_" + saleOrderModel14.ProductSkuName;
                    var ProductTypeStr =
                        saleOrderModel14.ProductType == EOrderProductType.Repurchase ? "【换】" : "";
                    // The name is built as name, then "_" plus the SKU name when there is one,
                    // then the repurchase marker. For example, "Tea", "Green" and Repurchase give
                    // "Tea_Green【换】".
                    return this.Format(saleOrderModel14.ProductName + ProductSkuNameStr + ProductTypeStr, formatText, null);
                case "数量":
                    var saleOrderModel15 = (SaleOrderDetailsModel) model;
                    return this.Format(saleOrderModel15.TotalNum, formatText, null);
                case "单价":
                    var saleOrderModel16 = (SaleOrderDetailsModel) model;
                    return this.Format(saleOrderModel16.RetailPrice, formatText, "N2");
                case "金额":
                    var saleOrderModel17 = (SaleOrderDetailsModel) model;
                    // The line amount is quantity times retail price. For example, 3 × 2.50 prints
                    // 7.50.
                    return this.Format(saleOrderModel17.TotalNum * saleOrderModel17.RetailPrice, formatText, "N2");
                case "原价":
                    var saleOrderModel18 = (SaleOrderDetailsModel) model;
                    // This uses SysPrice instead of RetailPrice, so it shows the line total before
                    // the retail price was applied.
                    return this.Format(saleOrderModel18.TotalNum * saleOrderModel18.SysPrice, formatText, "N2");
                case "现金支付":
                    var saleOrderModel19 = (SaleOrderInfoModel) model;
                    // Only BaseId 100006 is summed, whatever its State. An empty match sums to 0.
                    var list = saleOrderModel19.PaymentDetails.Where(o => o.BaseId == 100006L).ToList();
                    return this.Format(list.Sum(o => o.PaymentAmount), formatText, "N2");
                case "扫码支付":
                    var saleOrderModel20 = (SaleOrderInfoModel) model;
                    // Scan payments count only when State is Success and the BaseId is one of four
                    // ids.
                    var list2 = saleOrderModel20.PaymentDetails.Where(o =>
                        o.State == EPaymentState.Success &&
                        (o.BaseId == 100000L ||
                         o.BaseId == 100007L ||
                         o.BaseId == 100008L ||
                         o.BaseId == 100009L))
                        .ToList();
                    return this.Format(list2.Sum(o => o.PaymentAmount), formatText, "N2");
                case "终端刷卡":
                    var saleOrderModel21 = (SaleOrderInfoModel) model;
                    var list3 = saleOrderModel21.PaymentDetails
                        .Where(o => o.BaseId == 900002L && o.State == EPaymentState.Success).ToList();
                    return this.Format(list3.Sum(o => o.PaymentAmount), formatText, "N2");
                case "终端扫码":
                    var saleOrderModel22 = (SaleOrderInfoModel) model;
                    var list4 = saleOrderModel22.PaymentDetails.Where(o =>
                        o.BaseId == 900001L &&
                        o.State == EPaymentState.Success).ToList();
                    return this.Format(list4.Sum(o => o.PaymentAmount), formatText, "N2");
                case "会员钱包":
                    var saleOrderModel23 = (SaleOrderInfoModel) model;
                    var list5 = saleOrderModel23.PaymentDetails.Where(o => o.BaseId == 100001L).ToList();
                    return this.Format(list5.Sum(o => o.PaymentAmount), formatText, "N2");
                case "会员卡":
                    var saleOrderModel24 = (SaleOrderInfoModel) model;
                    var list6 = saleOrderModel24.PaymentDetails.Where(o => o.BaseId == 100003L).ToList();
                    return this.Format(list6.Sum(o => o.PaymentAmount), formatText, "N2");
                case "赠送积分":
                    var saleOrderModel25 = (SaleOrderInfoModel) model;
                    // The null-conditional makes a null model print 0 instead of throwing.
                    return this.Format(saleOrderModel25?.GiveIntegralTotal ?? 0m, formatText, "N2");
                case "会员余额":
                    var saleOrderModel26 = (SaleOrderInfoModel) model;
                    // With no buyer, this returns 0 without calling the member service.
                    if (saleOrderModel26.BuyerUid == null) return this.Format(0m, formatText, "N2");
                    // The member service is queried every time this binding is rendered. A null
                    // Data falls back to 0 on the next line.
                    var member = Api.MemberService.FindMemberById(saleOrderModel26.BuyerUid.Value).Data;
                    return this.Format(member?.UsableBalance ?? 0m, formatText, "N2");
                case "其它支付":
                    var saleOrderModel27 = (SaleOrderInfoModel) model;
                    // This sums every payment whose BaseId is not one of the ten ids listed,
                    // whatever its State. 100002 is excluded here, though no other case sums it.
                    var list7 = saleOrderModel27.PaymentDetails.Where(o =>
                        o.BaseId != 100000L &&
                        o.BaseId != 100001L &&
                        o.BaseId != 100002L &&
                        o.BaseId != 100003L &&
                        o.BaseId != 100006L &&
                        o.BaseId != 900002L &&
                        o.BaseId != 900001L &&
                        o.BaseId != 100007L &&
                        o.BaseId != 100008L &&
                        o.BaseId != 100009L).ToList();
                    return this.Format(list7.Sum(o => o.PaymentAmount), formatText, "N2");
                case "导购员":
                    // The guide comes from the current shopping cart, not from the order model,
                    // and "--" is printed when there is none.
                    var guideInfo = Api.ShoppingCartService.CurrentGuideInfo == null ? "--" : Api.ShoppingCartService.CurrentGuideInfo.UserName;
                    return guideInfo;
                case "会员名字":
                    // The member name and phone also come from the current cart. With no member,
                    // they print "散客" or an empty string.
                    var memberInfo = Api.ShoppingCartService.CurrentMemberInfo == null ? "散客" : Api.ShoppingCartService.CurrentMemberInfo.RealName;
                    return memberInfo;
                case "会员电话":
                    var memberMobileInfo = Api.ShoppingCartService.CurrentMemberInfo == null ? "" : Api.ShoppingCartService.CurrentMemberInfo.MobilePhone;
                    return memberMobileInfo;
                case "门店地址":
                    // The store address is returned raw, without Format.
                    return Api.LoginService.CurrentLoginUserInfo.Store.Address;
                default:
                    return string.Empty;
            }
        }
    }
}
