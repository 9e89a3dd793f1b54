namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 屏幕参数模型
    /// </summary>
    public class ScreenPara
    {
        /// <summary>
        /// ViewBox元素的宽度
        /// </summary>
        public static double ViewBoxWidth = 1366;
        /// <summary>
        /// ViewBox元素的高度
        /// </summary>
        public static double ViewBoxHeight = 768;
    }
}
