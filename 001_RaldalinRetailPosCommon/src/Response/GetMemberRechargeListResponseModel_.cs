using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// Paged top-up history; the rows sit one level down, in data.data.
    /// </summary>
    public class GetMemberRechargeListResponseModel : BasePageResponseModel

    {
        //储值记录
        public List<MemberRechargeModel> ListMemberRecharge
        {
            // Parses on every read, so keep the result when the history is shown.
            get
            {
                // A missing envelope data area yields null, not an empty list.
                if (data == null) return null;
                // This list is never returned; the result always comes from the deserializer
                // below.
                List<MemberRechargeModel> memberRecharge = new List<MemberRechargeModel>();
                // Reads the inner data.data; a non-null envelope whose inner data is null reaches
                // Formater unchecked.
                string jsonArrayStr = Formater.GetJsonArrayString(data.data);
                // Enum fields such as CardType and OrderState map from the numeric codes in the
                // reply.
                return JsonConvert.DeserializeObject<List<MemberRechargeModel>>(jsonArrayStr);
            }
        }


    }
    /// <summary>
    /// 会员储值记录
    /// </summary>
    public class MemberRechargeModel
    {
        /// <summary>
        /// 主键
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 储值单号
        /// </summary>
        public string RechargeNo { get; set; }
        /// <summary>
        /// 会员编号
        /// </summary>
        public long MemberId { get; set; }
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string MemberName { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string MemberMobile { get; set; }
        /// <summary>
        /// 卡类型 1：CRM卡 2：储值卡
        /// </summary>
        public ERechargeCardType CardType { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo { get; set; }
        /// <summary>
        /// 卡名
        /// </summary>
        public string CardName { get; set; }
        /// <summary>
        /// 充值来源渠道(0：App 1：PC端 2：微信 3：支付宝 4：线下(POS机))
        /// </summary>
        public EErpMachineType RechargeSource { get; set; }
        /// <summary>
        /// 充值门店Id
        /// </summary>
        public long RechargeStoreId { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string RechargeStoreName { get; set; }
        /// <summary>
        /// 活动编号
        /// </summary>
        public string RechargeActivityNo { get; set; }
        /// <summary>
        /// 活动名称
        /// </summary>
        public string RechargeActivityName { get; set; }
        /// <summary>
        /// 储值金额
        /// </summary>
        public decimal RechargeMoney { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal DiscountMoney { get; set; }
        /// <summary>
        /// 实际支付
        /// </summary>
        public decimal ActualMoney { get; set; }
        /// <summary>
        /// 金额小计(充值金额+优惠金额)
        /// </summary>
        public decimal AmountMoney { get; set; }
        /// <summary>
        /// 订单状态(0：未支付，1：已支付)
        /// </summary>
        public ERechargeOrderState OrderState { get; set; }
        /// <summary>
        /// 订单状态描述
        /// </summary>
        public string OrderStateDescription { get; set; }
        /// <summary>
        /// 储值方式(0 - 现金，1 - 支付宝，2 - 微信，3 - 银联)
        /// </summary>
        public long PayWay { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string PayWayName { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string Operator { get; set; }
        /// <summary>
        /// 描述信息
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CreateTime { get; set; }
    }
}
