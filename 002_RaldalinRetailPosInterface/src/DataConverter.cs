/*
 * Converts user status codes, and System.IO.Ports stop-bit, parity and handshake settings, to and
 * from fixed Chinese labels, and classifies raw scale bytes into a WeightStatus. No converter
 * throws: unlisted input falls back to a default value, so an unrecognised label quietly becomes
 * the default setting.
 */
using Raldalin.RetailPos.Common;
using System.IO.Ports;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 数据转换类
    /// </summary>
    public class DataConverter
    {
        #region 用户状态

        /// <summary>
        /// 状态转换
        /// </summary>
        /// <returns></returns>
        public static string Int2UserState(int value)
        {
            // Codes 1, 2 and 3 each have their own label. Any other code, including 0 or a
            // negative number, gets the same label as 3.
            switch (value)
            {
                case 1:
                    return "正常";
                case 2:
                    return "暂停";
                case 3:
                    return "注销";
                default:
                    return "注销";
            }
        }

        #endregion
        #region 数据位与停止位转换


        /// <summary>
        /// 停止位转字符串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string StopBitToString(StopBits value)
        {
            // StopBits.None has no case and comes back as "1位", which StringToStopBit then reads
            // as One, so None does not survive a round trip.
            switch (value)
            {
                case StopBits.One:
                    return "1位";
                case StopBits.OnePointFive:
                    return "1.5位";
                case StopBits.Two:
                    return "2位";
                default:
                    return "1位";
            }
        }

        /// <summary>
        /// 字符串转停止位
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static StopBits StringToStopBit(string value)
        {
            // Matching is exact and case-sensitive against the labels above. An unknown or null
            // label yields StopBits.One.
            switch (value)
            {
                case "1位":
                    return StopBits.One;
                case "1.5位":
                    return StopBits.OnePointFive;
                case "2位":
                    return StopBits.Two;
                default:
                    return StopBits.One;
            }
        }

        #endregion

        #region 校验位

        /// <summary>
        /// 校验位转字符串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ParityToString(Parity value)
        {
            // Every Parity member has its own label, so the default branch is reached only for a
            // value cast from an undefined integer.
            switch (value)
            {
                case Parity.Even:
                    return "偶";
                case Parity.Mark:
                    return "标志";
                case Parity.None:
                    return "无";
                case Parity.Odd:
                    return "奇";
                case Parity.Space:
                    return "空格";
                default:
                    return "无";
            }
        }

        /// <summary>
        /// 字符串转校验位
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static Parity StringToParity(string value)
        {
            // Inverse of ParityToString. Any other string, null included, becomes Parity.None.
            switch (value)
            {
                case "奇":
                    return Parity.Odd;
                case "标志":
                    return Parity.Mark;
                case "无":
                    return Parity.None;
                case "偶":
                    return Parity.Even;
                case "空格":
                    return Parity.Space;
                default:
                    return Parity.None;
            }
        }

        #endregion

        #region 握手协议

        /// <summary>
        /// 握手协议转字符串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string HandshakeToString(Handshake value)
        {
            // Handshake.RequestToSendXOnXOff has no label and is shown as "无", so after
            // StringToHandshake it comes back as Handshake.None.
            switch (value)
            {
                case Handshake.None:
                    return "无";
                case Handshake.RequestToSend:
                    return "硬件";
                case Handshake.XOnXOff:
                    return "Xon/Xoff";
                default:
                    return "无";
            }
        }

        /// <summary>
        /// 字符串转握手协议
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static Handshake StringToHandshake(string value)
        {
            // An unknown or null label gives Handshake.None, meaning no flow control on a port
            // configured from it.
            switch (value)
            {
                case "无":
                    return Handshake.None;
                case "硬件":
                    return Handshake.RequestToSend;
                case "Xon/Xoff":
                    return Handshake.XOnXOff;
                default:
                    return Handshake.None;
            }
        }

        /// <summary>
        /// 设备数据解析
        /// </summary> 
        public static WeightStatus GetWeightStatus(byte[] buf)
        {
            // Patterns are tested in this order and the first match wins, so a buffer matching
            // both BytesZkStatus and BytesZKTkStatus reports Zero. A buffer matching none of them
            // also reports None.
            if (RegexHelper.IsMatchAppointByte(buf, SerialBytes.BytesNoneStatus)) return WeightStatus.None;
            else if (RegexHelper.IsMatchAppointByte(buf, SerialBytes.BytesZkStatus)) return WeightStatus.Zero;
            else if (RegexHelper.IsMatchAppointByte(buf, SerialBytes.BytesTkStatus)) return WeightStatus.Peel;
            else if (RegexHelper.IsMatchAppointByte(buf, SerialBytes.BytesZKTkStatus)) return WeightStatus.ZeroPeel;
            else return WeightStatus.None;
        }

        #endregion
    }
}
