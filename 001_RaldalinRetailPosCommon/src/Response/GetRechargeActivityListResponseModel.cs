/*
 * Reads a recharge activity list from the base response's data and defines the record it parses
 * into. Data goes through Formater.GetJsonArrayString, and the resulting text is parsed as a JSON
 * array of RechargeActivityModel, whose money fields are decimals and whose state is an enum
 * value.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common.Response
{
    public class GetRechargeActivityListResponseModel : BaseResponseModel
    {
        //列表
        public List<RechargeActivityModel> ListRechargeActivity
        {
            get
            {
                // Unlike the brand and category lists, null data yields null here, so callers must
                // check the result for null before iterating it.
                if (data == null) return null;
                List<RechargeActivityModel> rechargeActivity = new List<RechargeActivityModel>();
                string jsonArrayStr = Formater.GetJsonArrayString(data);
                return JsonConvert.DeserializeObject<List<RechargeActivityModel>>(jsonArrayStr);
            }
        }
    }
    /// <summary>
    /// 充值活动模型
    /// </summary>
    public class RechargeActivityModel
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        public long? CompanyId { get; set; }
        /// <summary>
        /// 活动编号
        /// </summary>
        public string ActivityNo { get; set; }
        /// <summary>
        /// 活动名称
        /// </summary>
        public string ActivityName { get; set; }
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal RechargeMoney { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal DiscountMoney { get; set; }
        /// <summary>
        /// 充值活动状态(0：生效，1：失效)
        /// </summary>
        public ERechargeActivityState ActivityState { get; set; }
    }
}
