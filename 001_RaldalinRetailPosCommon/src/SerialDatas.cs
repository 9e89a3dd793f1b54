/*
 * Supplies the option lists for serial port settings and a default SerialSettings instance. Each
 * list is filled on first read of its property, cached in a private static field and returned as
 * the same shared instance afterwards. The parity, stop bit and handshake lists are display text,
 * not System.IO.Ports enum values.
 */
using Raldalin.RetailPos.Common.Models;
using System.Collections.Generic;
using System.IO.Ports;

namespace Raldalin.RetailPos.Common
{
    public class SerialDatas
    {
        /// <summary>
        /// BaudRateList
        /// </summary>
        public static List<int> BaudRateList
        {
            get
            {
                // Filled only while empty, so a caller that clears the list gets these eight rates
                // back on the next read.
                if (baudRateList.Count == 0)
                {
                    baudRateList.Add(1200);
                    baudRateList.Add(2400);
                    baudRateList.Add(4800);
                    baudRateList.Add(9600);
                    baudRateList.Add(19200);
                    baudRateList.Add(38400);
                    baudRateList.Add(57600);
                    baudRateList.Add(115200);
                }
                return baudRateList;
            }
        }
        /// <summary>
        /// StopBitList
        /// </summary>
        public static List<string> StopBitList
        {
            get
            {
                // List positions 0, 1 and 2 hold one, one and a half and two stop bits. StopBits
                // numbers One as 1, Two as 2 and OnePointFive as 3, so an index cannot be cast to
                // StopBits directly.
                if (stopBitList.Count == 0)
                {
                    stopBitList.Add("1位");
                    stopBitList.Add("1.5位");
                    stopBitList.Add("2位");
                }
                return stopBitList;
            }
        }
        /// <summary>
        /// DataBitList
        /// </summary>
        public static List<int> DataBitList
        {
            get
            {
                if (dataBitList.Count == 0)
                {
                    dataBitList.Add(5);
                    dataBitList.Add(6);
                    dataBitList.Add(7);
                    dataBitList.Add(8);
                }
                return dataBitList;
            }
        }
        /// <summary>
        /// ParityList
        /// </summary>
        public static List<string> ParityList
        {
            get
            {
                if (parityList.Count == 0)
                {
                    // The order here is even, odd, none, mark, space. Parity numbers them None 0,
                    // Odd 1, Even 2, Mark 3, Space 4, so a selected index needs an explicit
                    // mapping.
                    parityList.Add("偶");
                    parityList.Add("奇");
                    parityList.Add("无");
                    parityList.Add("标志");
                    parityList.Add("空格");
                }
                return parityList;
            }
        }
        /// <summary>
        /// HandshakeList
        /// </summary>
        public static List<string> HandshakeList
        {
            get
            {
                if (handshakeList.Count == 0)
                {
                    // Entries read none, hardware and Xon/Xoff. Handshake has four values and
                    // numbers XOnXOff as 1, so index 1 here does not mean Handshake value 1.
                    handshakeList.Add("无");
                    handshakeList.Add("硬件");
                    handshakeList.Add("Xon / Xoff");
                }
                return handshakeList;
            }
        }
        /// <summary>
        /// PeriodList
        /// </summary>
        public static List<int> PeriodList
        {
            get
            {
                if (periodList.Count == 0)
                {
                    periodList.Add(5);
                    periodList.Add(6);
                    periodList.Add(7);
                    periodList.Add(8);
                    periodList.Add(9);
                    periodList.Add(10);
                    periodList.Add(20);
                    periodList.Add(30);
                    periodList.Add(40);
                    periodList.Add(50);
                    periodList.Add(60);
                }
                return periodList;
            }
        }

        private static List<int> baudRateList = new List<int>();
        private static List<string> stopBitList = new List<string>();
        private static List<int> dataBitList = new List<int>();
        private static List<string> parityList = new List<string>();
        private static List<string> handshakeList = new List<string>();
        /// <summary>
        /// A single public mutable instance, so changing one of its properties changes the default
        /// for every other reader. Its 2400 baud and 8 data bits both appear in the lists above.
        /// </summary>
        public static SerialSettings DefaultSerialSetting = new SerialSettings()
        {
            BaudRate = 2400,
            Parity = Parity.None,
            DataBit = 8,
            StopBit = StopBits.Two,
            TransmissionProtocol = Handshake.None,
        };
        private static List<int> periodList = new List<int>();
    }
}
