namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 门店收银端消息队列推送消息
    /// </summary>
    public class RaldalinStoreIntegrationEvent
    {
        /// <summary>
        /// 推送类型
        /// </summary>
        public ERaldalinStoreType RaldalinStoreType { get; set; }

        /// <summary>
        /// 消息内容（json）
        /// </summary>
        public string Content { get; set; }
    }
}
