using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 系统参数标识
    /// </summary>
    public enum EParametersKeyName
    {
        /// <summary>
        /// 100000
        /// </summary>
        [Description("是否允许负库存销售")]
        IsSaleNegativeStock = 100000,

        /// <summary>
        /// 101000
        /// </summary>
        [Description("是否开启班次管理")]
        IsShiftsManage = 101000,

        /// <summary>
        /// 200000
        /// </summary>
        [Description("商户是否允许开票")]
        IsInvoiceCompany = 200000,

        /// <summary>
        /// 100001
        /// </summary>
        [Description("商户是否允许开票")]
        IsInvoiceStore = 100001,

        /// <summary>
        /// 100002
        /// </summary>
        [Description("门店最低开票金额")]
        IsInvoiceStoreMinAmount = 100002,
    }
}
