namespace Raldalin.RetailPos.Common.Xml
{
    /// <summary>
    /// 订单信息
    /// </summary>
    public class XmlOrderInfo
    {
        /// <summary>
        /// 是否允许暂存备注改价改折
        /// </summary>
        public bool CanHangOrderMemo { get; set; }
        /// <summary>
        /// 是否允许新订单提示
        /// </summary>
        public bool CanMiniOrderTip { get; set; }
    }
}
