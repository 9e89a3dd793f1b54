namespace Raldalin.RetailPos.Common
{
    #region Product seat model

    /// <summary>
    /// 货区管理信息模型名
    /// </summary>
    public class SeatItemModel
    {
        /// <summary>
        /// 货位名称或编码
        /// </summary>
        public string SeatId { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        public string GoodQty { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        public string UpdateTime { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string UpdateOp { get; set; }
    }

    #endregion
}
