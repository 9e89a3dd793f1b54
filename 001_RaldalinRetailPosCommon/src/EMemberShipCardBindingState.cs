namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 会员卡绑定状态
    /// </summary>
    public enum EMemberShipCardBindingState
    {
        /// <summary>
        /// 已绑定
        /// </summary>
        Binding = 1,
        /// <summary>
        /// 未绑定
        /// </summary>
        NoBinding = 0,
       
    }
}
