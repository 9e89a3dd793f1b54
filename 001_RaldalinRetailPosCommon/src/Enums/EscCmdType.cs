using System;

namespace Raldalin.RetailPos.Common.Enums
{
    /// <summary>
    /// Commands for the customer display, with fixed values from 48 to 52.
    /// </summary>
    public enum EscCmdType
    {
        None      = 48,//无
        Single    = 49,//显示商品单价
        Total     = 50,//显示信息和总价
        Receive   = 51,//显示信息和实收金额
        Zero      = 52 //设置零点
    }
}
