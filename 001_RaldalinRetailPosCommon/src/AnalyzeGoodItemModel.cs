namespace Raldalin.RetailPos.Common
{
    #region  商品销售统计model
    /// <summary>
    /// 商品销售统计分析模型
    /// </summary>
    public class AnalyzeGoodItemModel
    {

        /// <summary>
        /// 系统编号
        /// </summary>
        public string SysCode { get; set; }

        /// <summary>
        /// 商品编号
        /// </summary>
        public string GoodCode { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodName { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string Spec { get; set; }

        /// <summary>
        /// 销售日期
        /// </summary>
        public string SaleDate { get; set; }

        /// <summary>
        /// 品牌
        /// </summary>
        public string Brand { get; set; }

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
        /// 成本单价
        /// </summary>
        public string CostAvgPrice { get; set; }

        /// <summary>
        /// 系统单价
        /// </summary>
        public string SysAvgPrice { get; set; }

        /// <summary>
        /// 实际单价
        /// </summary>
        public string ActAvgPrice { get; set; }

        /// <summary>
        /// 换货收货数量
        /// </summary>
        public string RefundInQty { get; set; }

        /// <summary>
        /// 换货收货金额
        /// </summary>
        public string RefundInAmount { get; set; }

        /// <summary>
        /// 退货数量
        /// </summary>
        public string RefundOutQty { get; set; }

        /// <summary>
        /// 退货金额
        /// </summary>
        public string RefundOutAmount { get; set; }

        /// <summary>
        /// 赠送数量
        /// </summary>
        public string GiftQty { get; set; }

        /// <summary>
        /// 赠送金额
        /// </summary>
        public string GiftAmount { get; set; }

        /// <summary>
        /// 毛利率
        /// </summary>
        public string GrossPercent { get; set; }

        /// <summary>
        /// 毛利额
        /// </summary>
        public string GrossProfit { get; set; }
    }
    #endregion
}
