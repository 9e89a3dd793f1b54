using System;

namespace Raldalin.RetailPos.Common 
{
    /// <summary>
    /// 门店收退款统计按天DTO类-Admin端展示数据符类
    /// </summary>
    public class StorePaymentDayDto : PaymentDayDto
    {
        /// <summary>
        /// These fields are for display on top of the per-day payment figures. FirstTime and
        /// LastTime are nullable, so a day with no payment time can leave them empty.
        /// </summary>
        public long Id { get; set; }
        public string StoreName { get; set; }
        public long BaseId { get; set; }
        /// <summary>
        /// PayWayId and PayWayName split the day's figures by payment method, so one store and day
        /// can have several rows.
        /// </summary>
        public long PayWayId { get; set; }
        public string PayWayName { get; set; }
        public DateTime? FirstTime { get; set; }
        public DateTime? LastTime { get; set; }
    }
    /// <summary>
    /// 门店收退款按天DTO类
    /// </summary>
    public class PaymentDayDto : StorePaymentDayBaseDto
    {
        /// <summary>
        /// 数据天
        /// </summary>
        public DateTime DayTime { get; set; }
        /// <summary>
        /// 所属公司
        /// </summary>
        public long CompanyId { get; set; }
        /// <summary>
        /// 所属门店
        /// </summary>
        public long StoreId { get; set; }
    }
    /// <summary>
    /// 门店收退款统计基类
    /// </summary>
    public class StorePaymentDayBaseDto
    {
        /// <summary>
        /// 收款笔数
        /// </summary>
        public int RealityNum { get; set; }
        /// <summary>
        /// 收款金额
        /// </summary>
        public decimal RealityAmount { get; set; }
        /// <summary>
        /// 收款手续费
        /// </summary>
        public decimal Fee { get; set; }
        /// <summary>
        /// 退款笔数
        /// </summary>
        public int RefundNum { get; set; }
        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal RefundAmount { get; set; }
    }
}
