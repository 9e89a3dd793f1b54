using System.Collections.Generic;
using Newtonsoft.Json;

namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// Recharge row in raw string form; money and state fields need parsing by the caller, unlike
    /// MemberRechargeModel.
    /// </summary>
    public class RechargeGetDataResponseModel
    {
        //数据信息
        public string id { get; set; }
        /// <summary>
        /// Kept as raw text exactly as sent.
        /// </summary>
        public string kId { get; set; }
        public string companyId { get; set; }
        /// <summary>
        /// 储值单号
        /// </summary>
        public string rechargeNo { get; set; }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string memberId { get; set; }
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string memberName { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string memberMobile { get; set; }
        /// <summary>
        /// 卡类型 1：CRM卡 2：储值卡
        /// </summary>
        public string cardType { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string cardNo { get; set; }
        /// <summary>
        /// 卡名
        /// </summary>
        public string cardName { get; set; }
        /// <summary>
        /// 充值来源渠道(0：App 1：PC端 2：微信 3：支付宝 4：线下(POS机))
        /// </summary>
        public string rechargeSource { get; set; }
        /// <summary>
        /// 充值门店Id
        /// </summary>
        public string rechargeStoreId { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string rechargeStoreName { get; set; }
        /// <summary>
        /// 活动编号
        /// </summary>
        public string rechargeActivityNo { get; set; }
        /// <summary>
        /// 活动名称
        /// </summary>
        public string rechargeActivityName { get; set; }
        /// <summary>
        /// 储值金额
        /// </summary>
        public string rechargeMoney { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public string discountMoney { get; set; }
        /// <summary>
        /// 实际支付
        /// </summary>
        public string actualMoney { get; set; }
        /// <summary>
        /// 金额小计(充值金额+优惠金额)
        /// </summary>
        public string amountMoney { get; set; }
        /// <summary>
        /// 订单状态(0：未支付，1：已支付)
        /// </summary>
        public string orderState { get; set; }
        /// <summary>
        /// 订单状态描述
        /// </summary>
        public string orderStateDescription { get; set; }
        /// <summary>
        /// 储值方式(0 - 现金，1 - 支付宝，2 - 微信，3 - 银联)
        /// </summary>
        public string payWay { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string payWayName { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string operatoR { get; set; }
        /// <summary>
        /// 描述信息
        /// </summary>
        public string remark { get; set; }
        public string createTime { get; set; }
    }
    /// <summary>
    /// Paged recharge head; the rows in data are parsed on demand.
    /// </summary>
    public class RechargeGetHeadResponseModel : BaseHeadResponseModel
    {

        /// <summary>
        /// list
        /// </summary>
        public List<RechargeGetDataResponseModel> ListRecharge
        {
            get
            {
                List<RechargeGetDataResponseModel> rechargeData
                    = new List<RechargeGetDataResponseModel>();

                // A missing data area gives an empty recharge list.
                if (data == null)
                    return rechargeData;
                // The rows go through Formater.GetJsonArrayString before deserializing.
                string jsonArrayStr = Formater.GetJsonArrayString(data);
                return JsonConvert.DeserializeObject<List<RechargeGetDataResponseModel>>(jsonArrayStr);
            }
        }


    }
}
