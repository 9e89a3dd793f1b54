/*
 * Builds an escape-sequence command string carrying a money amount and a mode byte chosen from
 * EscCmdType, for writing to a serial device.
 */
using Raldalin.RetailPos.Common.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Raldalin.RetailPos.Interface
{
    public class SerialConverter
    {
        public static string Decimal2AmountStr(decimal value, EscCmdType cmd)
        {
            List<byte> list = new List<byte>();
            list.Add(0x1B);
            list.Add(0x73);
            list.Add(EscCmdType2Int(cmd));
            list.Add(0x1B);
            list.Add(0x51);
            list.Add(0x41);
            // N2 follows the current culture: 12.5 gives "12.50", and 1234.5 gives "1,234.50"
            // under en-US, group separator included.
            list.AddRange(Encoding.UTF8.GetBytes(value.ToString("N2")));
            list.Add(0x0D);
            // When the number text is ASCII, every byte stays one char after UTF-8 decoding. For
            // example, 12.5 with Total gives 1B 73 32 1B 51 41, then "12.50", then 0D.
            return Encoding.UTF8.GetString(list.ToArray());
        }

        public static byte EscCmdType2Int(EscCmdType cmd)
        {
            // None through Zero map to consecutive bytes 0x30 to 0x34.
            switch (cmd)
            {
                case EscCmdType.None:
                    return 0x30;
                case EscCmdType.Single:
                    return 0x31;
                case EscCmdType.Total:
                    return 0x32;
                case EscCmdType.Receive:
                    return 0x33;
                case EscCmdType.Zero:
                    return 0x34;
                // Unlisted values get the same byte as None.
                default:
                    return 0x30;
            }

        }
    }
}
