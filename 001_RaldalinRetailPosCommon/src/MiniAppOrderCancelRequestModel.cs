namespace Raldalin.RetailPos.Common
{  /// <summary>
   /// 订单取消（小程序会员中心）请求实体
   /// </summary>
    public class MiniAppOrderCancelRequestModel
    {
        /// <summary>
        /// 订单编号
        /// </summary>
        public long Id { get; set; }

    }
}
