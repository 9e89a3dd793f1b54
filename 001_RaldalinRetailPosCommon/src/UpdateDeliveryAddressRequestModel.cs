namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 修改收货地址请求实体
    /// </summary>
    public class UpdateDeliveryAddressRequestModel
    {
        /// <summary>
        /// 订单ID
        /// </summary>
        public long OrderId { get; set; }
        /// <summary>
        /// 配送区域（城市名）
        /// </summary>
        public string CityName { get; set; }
        /// <summary>
        /// 配送区域（县市级名）
        /// </summary>
        public string CountyName { get; set; }
        /// <summary>
        /// 配送区域（省份名）
        /// </summary>
        public string ProvinceName { get; set; }
        /// <summary>
        /// 详细地址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 会员收货人姓名
        /// </summary>
        public string Receiveer { get; set; }
        /// <summary>
        /// 收货人手机号
        /// </summary>
        public string ReceiveMobile { get; set; }
    }
}
