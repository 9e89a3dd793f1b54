/*
 * 电子秤信息
 */
namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 电子秤参数信息类
    /// </summary>
    public class ScaleInfo
    {
        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsOn { get; set; }
        /// <summary>
        /// 端口
        /// </summary>
        public string Port { get; set; }
        /// <summary>
        /// 设备类型
        /// </summary>
        public ScaleType Scale { get; set; }
    }
    /// <summary>
    /// 电子秤设置信息类
    /// </summary>
    public class WeightInfo
    {
        /// <summary>
        /// 是否稳定
        /// </summary>
        public bool IsStable { get; set; }
        /// <summary>
        /// 重量（公斤）
        /// </summary>
        public decimal Weight { get; set; }
        /// <summary>
        /// 重量是否有效
        /// </summary>
        public bool IsValid { get; set; }
        /// <summary>
        /// 重量状态
        /// </summary>
        public WeightStatus Status { get; set; }
    }
}
