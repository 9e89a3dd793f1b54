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
    }
}
