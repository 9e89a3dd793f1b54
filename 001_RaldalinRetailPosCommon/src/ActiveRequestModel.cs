namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 激活请求模型
    /// </summary>
    public class ActiveRequestModel
    {
        /// <summary>
        /// 注册码
        /// </summary>
        public string RegisterNo { get; set; } 
        /// <summary>
        /// 机器唯一MAC编码
        /// </summary>
        public string DeviceNo { get; set; }
    }
}
