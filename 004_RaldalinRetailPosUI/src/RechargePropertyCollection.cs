/*
 * Turns print-template binding names into strings for a recharge order. Unlike the sale order
 * bindings, the device number and cashier come from the current login, not from the model. The
 * model is read with a soft cast, so bindings that do not use it still work when the model is some
 * other type.
 */
using System;
using System.Collections;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 充值小票
    /// </summary>
    public partial class RechargePropertyCollection : IModelPropertyCollection
    {
        public RechargePropertyCollection()
        {
        }

        /// <summary>
        /// The recharge receipt has no repeating list.
        /// </summary>
        public IEnumerable GetItems(string binding, object model)
        {
            // Any binding returns null, so the template gets no rows to repeat.
            return null;
        }

        public string GetModelValue(object model, string bindingText, string formatText)
        {
            // The `as` cast leaves orderModel null for a non-recharge model, and the bindings that
            // dereference it then throw NullReferenceException.
            var orderModel = model as RechargeOrderModel;
            switch (bindingText)
            {
                case "当前时间":
                    return this.Format(DateTime.Now, formatText, "yyyy-MM-dd HH:mm:ss");
                case "门店":
                    return this.Format(Api.LoginService.CurrentLoginUserInfo.Store.StoreName, formatText, null);
                case "服务电话":
                    return this.Format(Api.LoginService.CurrentLoginUserInfo.Store.StoreTel ?? "4000-000-000", formatText, null);
                case "设备号":
                    return this.Format(Api.LoginService.CurrentLoginUserInfo.MachineNo, formatText, null);
                case "收银员":
                    return this.Format(Api.LoginService.CurrentLoginUserInfo.UserName, formatText, null);
                case "流水号":
                    return this.Format(orderModel.RechargeNo, formatText, null);
                case "订单时间":
                    // When the order has no creation time, the current time is printed instead.
                    return this.Format(orderModel.CreateTime==null? DateTime.Now : orderModel.CreateTime.Value, formatText,
                        "yyyy-MM-dd HH:mm:ss");
                case "结算方式":
                    return this.Format(orderModel.PayWayName, formatText, null);
                case "充值卡号":
                    return this.Format(orderModel.CardNo, formatText, null);
                case "充值金额":
                    // The recharge amount and the amount actually paid are separate fields and may
                    // differ.
                    return this.Format(orderModel.ActualMoney, formatText,"N2");
                case "实收金额":
                    return this.Format(orderModel.ActualPayMoney, formatText, "N2");
                default:
                    return string.Empty;
            }
        }
    }
}
