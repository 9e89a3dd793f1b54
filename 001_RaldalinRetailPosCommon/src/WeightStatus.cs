namespace Raldalin.RetailPos.Common  
{
    using System.ComponentModel;

    /// <summary>
    /// Scale taring and zeroing state. ZeroPeel is 3, which equals Zero (1) and Peel (2) combined
    /// bitwise.
    /// </summary>
    public enum WeightStatus
    {
        /// <summary>
        /// 无
        /// </summary>
        [Description("无")]
        None = 0,

        /// <summary>
        /// 归零
        /// </summary>
        [Description("归零")]
        Zero = 1,

        /// <summary>
        /// 去皮
        /// </summary>
        [Description("去皮")]
        Peel = 2,

        /// <summary>
        /// 去皮归零
        /// </summary>
        [Description("去皮归零")]
        ZeroPeel = 3 
    }
}
