using System;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 查询会员卡列表返回值
    /// </summary>
    public class GetMemberShipCardListResponseModel : BaseModel
    {
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo { get; set; }

        /// <summary>
        /// 卡标题
        /// </summary>
        public string CardName { get; set; }
        /// <summary>
        /// 会员卡类型
        /// </summary>
        public ERechargeCardType RechargeCardType { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string CardTypeTitle { get; set; }
        
        /// <summary>
        /// 消费门店名称
        /// </summary>
        public string StoreNames { get; set; }

        /// <summary>
        /// 卡内余额
        /// </summary>
        public decimal CardBalance { get; set; }

        /// <summary>
        /// 有效期至
        /// </summary>
        public DateTime? ValidTime { get; set; }

        /// <summary>
        /// 有效期至
        /// </summary>
        public string ValidTimeStr => ValidTime?.ToShortDateString();

        /// <summary>
        /// 绑定标题
        /// </summary>
        public string BindingStateTitle { get; set; }
        /// <summary>
        /// 0=未启用,1=未绑定,2=已绑定
        /// </summary>
        public EMemberShipCardBindingState BindingState { get; set; }

        /// <summary>
        /// 激活时间
        /// </summary>
        public DateTime? ActivationTime { get; set; }
        /// <summary>
        /// 激活时间
        /// </summary>
        public string ActivationTimeStr => ActivationTime?.ToShortDateString();

        /// <summary>
        /// 会员卡状态
        /// </summary>
        public EMemberShipCardState State { get; set; }

        /// <summary>
        /// 会员卡状态
        /// </summary>
        public string StateTitle { get; set; }
    }
}
