using System;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 销售订单配送信息（SaleOrderInfoModel.Delivery）
    /// </summary>
    public class SaleOrderDeliveryModel
    {
        /// <summary>
        /// 收货人
        /// </summary>
        public string Receiveer { get; set; }

        /// <summary>
        /// 收货人电话
        /// </summary>
        public string ReceiveMobile { get; set; }

        /// <summary>
        /// 省
        /// </summary>
        public string ProvinceName { get; set; }

        /// <summary>
        /// 市
        /// </summary>
        public string CityName { get; set; }

        /// <summary>
        /// 区
        /// </summary>
        public string CountyName { get; set; }

        /// <summary>
        /// 详细地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 配送员
        /// </summary>
        public string Deliveryer { get; set; }

        /// <summary>
        /// 配送员电话
        /// </summary>
        public string DeliveryMobile { get; set; }

        /// <summary>
        /// 自提开始时间
        /// </summary>
        public DateTime? SelfMentionStartTime { get; set; }

        /// <summary>
        /// 自提结束时间
        /// </summary>
        public DateTime? SelfMentionEndTime { get; set; }
    }
}
