/*
 * Holds one optional date and time for querying store order details.
 */
using System;

namespace Raldalin.RetailPos.Common
{
    public class GetStoreOrderDetailByTimeRequestModel
    {
        /// <summary>
        /// DateTime
        /// </summary>
        public DateTime? dateTime { get; set; }
    }
}
