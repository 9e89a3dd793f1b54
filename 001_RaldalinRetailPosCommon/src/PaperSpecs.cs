/*
 * Receipt paper sizes; None is -1, so a default-initialized value is Normal (0), not None.
 */
namespace Raldalin.RetailPos.Common {
    using System.ComponentModel;

    public enum PaperSpecs {
        [Description("无")]
        None = -1,

        [Description("标准小票")]
        Normal = 0,

        [Description("240x140mm")]
        Spec240x140mm = 1,

        [Description("240x193mm")]
        Spec240x193mm = 2
    }
}
