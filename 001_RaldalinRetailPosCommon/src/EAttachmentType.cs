using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 附件类型
    /// </summary>
    [Description("附件类型")]
    public enum EAttachmentType
    {
        /// <summary>
        /// 商品图片
        /// </summary>
        [Description("商品图片")]
        ProductImg = 1,

        /// <summary>
        /// 采购单支付凭证
        /// </summary>
        [Description("采购单支付凭证")]
        PurchasePayVoucher = 2
    }
}
