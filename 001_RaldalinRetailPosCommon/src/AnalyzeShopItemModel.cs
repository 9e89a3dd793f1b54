namespace Raldalin.RetailPos.Common
{
    #region  看板相关

    /// <summary>
    /// 门店日销量数据
    /// </summary>
    public class AnalyzeShopItemModel
    {
        /// <summary>
        /// 交易日期
        /// </summary>
        public string DealDate { get; set; }

        /// <summary>
        /// 交易额
        /// </summary>
        public string DealAmount { get; set; }

        /// <summary>
        /// 交易笔数
        /// </summary>
        public string DealQty { get; set; }
    }

    #endregion
}
