namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 门店POS校检激活状态（简易版）
    /// </summary>
    public class CheckActiveInfoRequestModel
    {
        /// <summary>
        /// 门店POS号
        /// </summary>
        public string PosNo { get; set; }

        /// <summary>
        /// 门店POS注册号
        /// </summary>
        public string RegisterNo { get; set; }

        /// <summary>
        /// 机器唯一编码
        /// </summary>
        public string DeviceNo { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public long StoreId { get; set; }
    }
}
