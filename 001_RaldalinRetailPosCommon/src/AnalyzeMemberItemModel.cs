namespace Raldalin.RetailPos.Common
{
    #region 会员商品销售统计分析模型
    /// <summary>
    /// 会员商品销售统计分析模型
    /// </summary>
    public class AnalyzeMemberItemModel
    {

        /// <summary>
        /// 月份
        /// </summary>
        public string Month { get; set; }
        /// <summary>
        /// 会员ID
        /// </summary>
        public string MemberId { get; set; }
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string MemberName { get; set; }

        /// <summary>
        /// 商品编号
        /// </summary>
        public string GoodCode { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodName { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// 销售量
        /// </summary>
        public string SaleQty { get; set; }

        /// <summary>
        /// 销售额
        /// </summary>
        public string SaleAmount { get; set; }

        /// <summary>
        /// 退货量
        /// </summary>
        public string RefundQty { get; set; }

        /// <summary>
        /// 退货额
        /// </summary>
        public string RefundAmount { get; set; }
    }
    #endregion
}
