using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Enums;
using Raldalin.RetailPos.Common.Models;
using System.IO.Ports;

namespace Raldalin.RetailPos.Interface {
  /// <summary>
  /// Serial port settings, also used to drive the ESC/POS customer display.
  /// </summary>
  public interface ISerialService {
    /// <summary>
    /// 串口号
    /// </summary>
    string Port { get; set; }

    /// <summary>
    /// 波特率
    /// </summary>
    int BaudRate { get; set; }

    /// <summary>
    /// 校验位
    /// </summary>
    Parity Parity { get; set; }

    /// <summary>
    /// 数据位
    /// </summary>
    int DataBit { get; set; }

    /// <summary>
    /// 停止位
    /// </summary>
    StopBits StopBit { get; set; }

    /// <summary>
    /// 传输协议
    /// </summary>
    Handshake TransmissionProtocol { get; set; }
    /// <summary>
    /// 保存当前配置
    /// </summary>
    void SaveSerialSetting();
    /// <summary>
    /// Returns the saved serial settings.
    /// </summary>
    SerialSettings SerialSetting();
    /// <summary>
    /// Sends a value of the given command type to the display.
    /// </summary>
    void SentMsgToEscPos(decimal value, EscCmdType type);
    /// <summary>
    /// Clears the display.
    /// </summary>
    void ResetEscPos();


  }
}
