/*
 * Holds the serial-port settings for a customer amount display and writes amounts to that port.
 * Settings come from PathHelper.PathSerial, or from SerialDatas.DefaultSerialSetting when that
 * file is missing. The constructor copies them into the properties and then sends a zero amount to
 * reset the display. Each send opens a new port, writes one line and closes it. Property changes
 * apply from the next send and are written to disk only by SaveSerialSetting.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Enums;
using Raldalin.RetailPos.Common.Models;
using Raldalin.RetailPos.Common.Xml;
using System;
using System.IO;
using System.IO.Ports;

namespace Raldalin.RetailPos.Interface
{
    public class SerialService : ISerialService
    {
        public string Port { get; set; }
        public int BaudRate { get; set; }
        public Parity Parity { get; set; }
        public int DataBit { get; set; }
        public StopBits StopBit { get; set; }
        public Handshake TransmissionProtocol { get; set; }
        public SerialService()
        {
            var setting = SerialSetting();
            Port = setting.Port;
            BaudRate = setting.BaudRate;
            Parity = setting.Parity;
            DataBit = setting.DataBit;
            StopBit = setting.StopBit;
            TransmissionProtocol = setting.TransmissionProtocol;
            ResetEscPos();
        }
        public void SaveSerialSetting()
        {
            SerialSettings serialSettings = new SerialSettings
            {
                Port = Port,
                BaudRate = BaudRate,
                Parity = Parity,
                DataBit = DataBit,
                StopBit = StopBit,
                TransmissionProtocol=TransmissionProtocol
            };
            string xml = XmlHelper.ModelToXml(serialSettings);
            // The current property values are saved, so edits made through the setters are
            // persisted rather than the values that were loaded.
            XmlHelper.SaveXml(xml, PathHelper.PathSerial);
        }
        public SerialSettings SerialSetting()
        {
            if (File.Exists(PathHelper.PathSerial))
            {
                return XmlHelper.LoadFileToModel<SerialSettings>(PathHelper.PathSerial);
            }
            else             {
                return SerialDatas.DefaultSerialSetting;
            }
            
        }
        /// <summary>
        /// 发送字符串数据
        /// </summary>
        /// <param name="value">金额</param>
        /// <param name="type">发送的类型，如：分，角，元</param>
        public void SentMsgToEscPos(decimal value,EscCmdType type)
        {
            try
            {
                // With no port name nothing is sent, so an empty Port setting turns the display
                // off without any error.
                if (string.IsNullOrEmpty(Port)) return;
                SerialPort serialPort = new SerialPort(Port, BaudRate, Parity, DataBit, StopBit);
                serialPort.Handshake = TransmissionProtocol;
                serialPort.Open();
                // SerialConverter formats the amount for the given type. WriteLine appends the
                // port's NewLine, which is a line feed unless it is changed.
                var str = SerialConverter.Decimal2AmountStr(value, type);
                serialPort.WriteLine(str);
                serialPort.Close();
            }
            catch (Exception ex)
            {
                // Open and write failures are logged and swallowed, so callers, including the
                // constructor, never see them.
                LogHelper.LogError(ex);
            }
        }
        /// <summary>
        /// 重置显示屏数据为0.00
        /// </summary>
        public void ResetEscPos()
        {
            // The constructor calls this to clear the display at startup.
            SentMsgToEscPos(0M, EscCmdType.None);            
        }

    }
}
