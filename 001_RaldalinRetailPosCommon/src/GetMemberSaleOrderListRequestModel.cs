/*
 * Adds optional payment type and buyer Id filters to BaseRequestModel paging.
 */
using System;

namespace Raldalin.RetailPos.Common
{
    public class GetMemberSaleOrderListRequestModel : BaseRequestModel
    {
        public EPaymentType? Type { get; set; }

        public long? BuyerUid { get; set; }
    }
}
