/*
 * Fetches a company's recharge activities by posting its ID. The client's result is returned
 * unchanged, and any thrown exception becomes a failed result with its message. IsRechargeFromCart
 * is a flag that callers set and read; nothing here uses it.
 */
using System;
using System.Collections.Generic;
using Raldalin.RetailPos.Common.Response;
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.Interface
{
    public class RechargeService : IRechargeService
    {
        public bool IsRechargeFromCart
        {
            get; set;
        }

        public OperateResult<List<RechargeActivityDto>> GetRechargeActivitylist(long companyId)
        {
            try
            {
                POSRestClient client = new POSRestClient();
                OperateResult<List<RechargeActivityDto>> RechargeActivitylist = client.Post<long, List<RechargeActivityDto>>(UrlHelper.UrlGetRechargeActivitylist, companyId, null);
                return RechargeActivitylist;
            }
            catch (Exception ex)
            {
                return OperateResult<List<RechargeActivityDto>>.Fail(ex.Message, "Fail", null, null, null);
            }
        }


    }



}
