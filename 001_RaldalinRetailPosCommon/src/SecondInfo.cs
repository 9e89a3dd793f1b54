using System.Collections.Generic;
using System.Windows.Media;
using Raldalin.RetailPos.Common.Enums;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 客显（第二屏）显示信息
    /// </summary>
    public class SecondInfo
    {
        /// <summary>
        /// 显示类型
        /// </summary>
        public SecondType InfoType { get; set; }

        /// <summary>
        /// 购物车截图
        /// </summary>
        public ImageSource BmpSource { get; set; }

        /// <summary>
        /// 原价合计
        /// </summary>
        public decimal OriginalPrice { get; set; }

        /// <summary>
        /// 应付合计
        /// </summary>
        public decimal FinalPrice { get; set; }

        /// <summary>
        /// 优惠合计
        /// </summary>
        public decimal DiscountPrice { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        public string Qty { get; set; }

        /// <summary>
        /// 已支付金额
        /// </summary>
        public decimal PaymentAmount { get; set; }

        /// <summary>
        /// 未支付金额
        /// </summary>
        public decimal SurplusAmount { get; set; }

        /// <summary>
        /// 找零金额
        /// </summary>
        public decimal FindOutAmount { get; set; }

        /// <summary>
        /// 支付明细
        /// </summary>
        public List<PaymentInfoModel> paymentInfoModels { get; set; }
    }
}
