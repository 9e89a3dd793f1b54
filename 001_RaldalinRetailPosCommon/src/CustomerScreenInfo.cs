using Raldalin.RetailPos.Common.Enums;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// Settings for the customer-facing screen. AdPeriod is in seconds and is described as the
    /// carousel period, so it applies to the carousel type rather than to video.
    /// </summary>
    public class CustomerScreenInfo
    {
        /// <summary>
        /// 开关是否开启
        /// </summary>
        public bool IsOn { get; set; }
        
        /// <summary>
        /// 展示类型，1:轮播图，2:视频
        /// </summary>
        public CustomerScreenType ScreenType { get; set; }

        /// <summary>
        /// 轮播图切换周期（秒）
        /// </summary>
        public int AdPeriod { get; set; }
    }
}
