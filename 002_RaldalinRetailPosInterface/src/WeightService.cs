/*
 * Reads an electronic scale over a serial port and publishes each reading. The constructor loads
 * the port, on/off state and scale type from an XML file, then sets the line to 9600 baud, 8 data
 * bits, no parity and one stop bit, and hooks up the timer. StartWeight opens the port and starts
 * a 300 ms timer whose ticks drain the input buffer, parse it with the weight pattern and pass the
 * result to ErpEventCenter.UpdateWeightingResult. StopWeight stops the timer and closes the port.
 */
using Raldalin.RetailPos.Common;
using System;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Threading;
using Raldalin.RetailPos.Common.Xml;
using System.IO;

namespace Raldalin.RetailPos.Interface
{
    public class WeightService : IWeightService
    {
        public string Port { get; set; } = "Com1";

        private SerialPort serialPort = new SerialPort();
        /// <summary>
        /// Matches digits, commas or minus signs followed by a dot and exactly three decimals, so "
        /// -0.125kg" yields -0.125 and "12.5kg" yields no match.
        /// </summary>
        private const string pat = "([-0-9,]+[.][0-9]{3})";
        /// <summary>
        /// Ticks run on the dispatcher thread that created the service, so published readings
        /// arrive on that thread.
        /// </summary>
        public DispatcherTimer MainTimer = new DispatcherTimer {Interval = TimeSpan.FromMilliseconds(300)};

        public WeightService()
        {
            GetWeightDevSetting();
            InitSerial();
        }

        public bool IsOn { get; set; }
        public decimal WeightValue { get; set; }

        public void StartWeight()
        {
            // Does nothing when the port is already open, so a second call cannot switch ports;
            // errors from Open reach the caller and leave the timer stopped.
            if (serialPort.IsOpen)
                return;
            serialPort.PortName = Port;
            serialPort.Open();
            MainTimer.Start();
        }


        public void StartWeight(string port)
        {
            if (serialPort.IsOpen)
                return;
            serialPort.PortName = port;
            serialPort.Open();
            MainTimer.Start();
        }

        public void StopWeight()
        {
            try
            {
                if (serialPort.IsOpen)
                {
                    // The timer stops first so that no tick reads from a closing port.
                    MainTimer.Stop();
                    //清空串口中的字符
                    serialPort.DiscardInBuffer();
                    serialPort.Close();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        private decimal GetWeight(byte[] buf)
        {
            try
            {
                var text = Encoding.GetEncoding("utf-8").GetString(buf);
                decimal weight = 0;
                MatchCollection matches = Regex.Matches(text, pat);
                if (matches.Count > 0)
                {
                    // A failed parse leaves weight at 0.
                    decimal.TryParse(matches[0].Value, out weight);
                    return weight;
                }
                else
                    return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns a default WeightInfo, with IsValid unset, when the text holds no match or
        /// decoding fails.
        /// </summary>
        public static WeightInfo GetWeightScaleInfo(byte[] buf)
        {
            WeightInfo weightInfo = new WeightInfo();
            try
            {
                var text = Encoding.GetEncoding("utf-8").GetString(buf);
                decimal weight = 0;
                MatchCollection matches = Regex.Matches(text, pat);
                if (matches.Count > 0)
                {
                    decimal.TryParse(matches[0].Value, out weight);
                    weightInfo.Weight = weight;
                    // The reading counts as stable whenever an S appears anywhere in the decoded
                    // text.
                    weightInfo.IsStable = text.Contains("S");
                    weightInfo.IsValid = true;
                    weightInfo.Status = DataConverter.GetWeightStatus(buf);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }

            return weightInfo;
        }
        #region 方法

        public void GetWeightDevSetting()
        {
            // Without the settings file, the port stays Com1.
            if (File.Exists(PathHelper.PathScale))
            {
                ScaleInfo config = XmlHelper.LoadFileToModel<ScaleInfo>(PathHelper.PathScale);
                IsOn = config.IsOn;
                Port = config.Port;
                CurrentScale=config.Scale;
            }
        }

        public void SaveWeightDevSetting()
        {
            var scaleInfo=new ScaleInfo() {IsOn = IsOn,Port = Port,Scale = CurrentScale};
            var str = XmlHelper.ModelToXml(scaleInfo);
            XmlHelper.SaveXml(str, PathHelper.PathScale);
        }

        private void InitSerial()
        {
            serialPort.BaudRate = 9600; //波特率
            serialPort.Parity = Parity.None; //奇偶校验
            serialPort.DataBits = 8; //设置格式，字符位，设置停止位
            serialPort.StopBits = StopBits.One;
            serialPort.ReceivedBytesThreshold = 16;
            MainTimer.Tick += (s, e) => { GetSerial(); };
        }


        /// <summary>
        /// 串口数据读取定时器服务
        /// </summary>
        private void GetSerial()
        {
            if (serialPort.IsOpen)
            {
                try
                {
                    // Reads whatever is buffered; when nothing is waiting the buffer is empty, no
                    // match is found, and a default WeightInfo is still published.
                    int i = serialPort.BytesToRead;
                    byte[] buf = new byte[i];

                    serialPort.Read(buf, 0, i);

                    var weightInfo = GetWeightScaleInfo(buf);
                    ErpEventCenter.UpdateWeightingResult(weightInfo);
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex);
                }
            }
        }

        #endregion

        #region 厂家

        public ScaleType CurrentScale { get; set; }

        /// <summary>
        /// Writes the SerialBytes command only when the port is open; otherwise the call does
        /// nothing.
        /// </summary>
        public void SetZk()
        {
            if (serialPort.IsOpen)
            {
                serialPort.Write(SerialBytes.BytesZk, 0, SerialBytes.BytesZk.Length);
            }
        }

        public void SetTk()
        {
            if (serialPort.IsOpen)
            {
                if (serialPort.IsOpen)
                {
                    serialPort.Write(SerialBytes.BytesTk, 0, SerialBytes.BytesTk.Length);
                }
            }
        }

        #endregion
    }
}
