/*
 * Carries the payment Id that selects which CRM payment order detail to fetch.
 */
namespace Raldalin.RetailPos.Common
{
    public class GetCrmPayOrderDetailRequestModel
    {
        /// <summary>
        /// 支付Id
        /// </summary>
        public long PaymentId { get; set; }
    }
}
