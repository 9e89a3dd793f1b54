using System.IO.Ports;

namespace Raldalin.RetailPos.Common.Models
{
    /// <summary>
    /// Mirrors the settings of System.IO.Ports.SerialPort. DataBit must fit SerialPort.DataBits (5
    /// to 8) and StopBit must not be None, or applying them to an open port throws.
    /// </summary>
    public class SerialSettings
    {
        /// <summary>
        /// 端口号
        /// </summary>
        public string Port { get; set; }

        /// <summary>
        /// 波特率
        /// </summary>
        public int BaudRate { get; set; }

        /// <summary>
        /// 校验位
        /// </summary>
        public Parity Parity { get; set; }

        /// <summary>
        /// 数据位
        /// </summary>
        public int DataBit { get; set; }

        /// <summary>
        /// 停止位
        /// </summary>
        public StopBits StopBit { get; set; }

        /// <summary>
        /// 传输协议
        /// </summary>
        public Handshake TransmissionProtocol { get; set; }
    }
}
