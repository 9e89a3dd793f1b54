using System;

namespace Raldalin.RetailPos.Interface
{
    public class VoiceSetting
    {
        /// <summary>
        /// Static, so all instances share it, as with PrinterSettings.
        /// </summary>
        public static EventHandler VoiceSettingsChanged;
        public bool VoiceState { get; set; }

        public void OnChanged()
        {
            VoiceSettingsChanged?.Invoke(this, new EventArgs());
        }
    }

    public class XmlSystemSetting
    {
        public string Server { get; set; }
        public string Schema { get; set; }
        public int Port { get; set; }
        /// <summary>
        /// Host of the message broker that brings new mini-app order alerts (RabbitCommon.RabbitHost).
        /// </summary>
        public string MqServer { get; set; }
        /// <summary>
        /// Address of the update server, e.g. http://127.0.0.1:5080/ (PathHelper.RemoteUpdateFolder, UpdateService).
        /// </summary>
        public string UpdateServer { get; set; }
        public bool IsPowerboot { get; set; }
        public string BootStep { get; set; }
        public string Protocol { get; set; }
        public string Ip { get; set; }
        public bool DeviceState { get; set; }
        public string DeviceType { get; set; }
        public string LocalIp { get; set; }
        public string DevicePort { get; set; }
        /// <summary>
        /// Starts true, while VoiceSetting.VoiceState starts false.
        /// </summary>
        public bool VoiceState { get; set; } = true;
    }

}
