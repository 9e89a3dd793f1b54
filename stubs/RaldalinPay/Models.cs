// Stands in for the models of the payment terminal SDK (Raldalin.Pay.Models, Raldalin.Pay.PayEnum), which cannot be
// had: only the members the pay pages use.
namespace Raldalin.Pay.PayEnum
{
    /// <summary>What the till asks a terminal to do.</summary>
    public enum RaldalinSocketSendType
    {
        /// <summary>Take a payment.</summary>
        Pay = 1,
        /// <summary>Take a payment (the name the sale page uses).</summary>
        PayStart = Pay,
    }
}

namespace Raldalin.Pay.Models
{
    using Raldalin.Pay.PayEnum;

    /// <summary>The command header: which terminal, and what it is to do.</summary>
    public class RaldalinSocketSendModel
    {
        public RaldalinSocketSendType Type { get; set; }
        public string DeviceNo { get; set; }
        public string DeviceType { get; set; }
    }

    /// <summary>The payment sent to a terminal; amounts are text with two decimals.</summary>
    public class RaldalinPayModel
    {
        public string TradeType { get; set; }
        public string Payment { get; set; }
        public string SerialNo { get; set; }
        public string ErpPosNo { get; set; }
        public string OrgId { get; set; }
        public string DesResult { get; set; }
        public string Amount { get; set; }
    }

    /// <summary>A terminal's answer: ResultState "True" when it took the money; ResultCode "02" when the payment was cancelled.</summary>
    public class PayResultModel
    {
        public string ResultState { get; set; }
        public string ResultCode { get; set; }
        public string ResultMessage { get; set; }
    }
}
