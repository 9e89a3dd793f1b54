using System.Collections.Generic;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 会员卡
    /// </summary>
    public class MemberShipCardModel : BaseModel
    {
        public string CardNo { get; set; }
        public string CardName { get; set; }
        public decimal CardBalance { get; set; }
        public EMemberShipCardBindingState BindingState { get; set; }
        public ERechargeCardType RechargeCardType { get; set; }
        /// <summary>Ids of the stores where the card may be used.</summary>
        public List<string> StoreIds { get; set; }
        /// <summary>Mobile phone of the member the card is bound to.</summary>
        public string MobilePhone { get; set; }
    }
}
