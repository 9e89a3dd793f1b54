/*
 * Customer display choice: a second monitor (0, the default) or a serial-port ESC/POS display.
 */
using System.ComponentModel;

namespace Raldalin.RetailPos.Common.Enums
{
    public enum CustomerScreenType
    {
        [Description("双显示屏次屏顾显")]
        SecondScreenForCustomer = 0,

        [Description("串口ESC-POS电子显示屏")]
        EscPosCustomerScreen = 1
    }
}
