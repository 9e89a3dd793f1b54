using System.Media;
using System.Speech.Synthesis;
using Raldalin.RetailPos.Common.Xml;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 语音服务
    /// Voice prompts: whether they are on is kept in Settings/Voice.Config; text is spoken by the system's speech
    /// synthesizer, sound files are played by SoundPlayer.
    /// </summary>
    public class VoiceService : IVoiceService
    {
        public VoiceService()
        {
            GetVoiceSetting();
        }

        public VoiceSetting VoiceSetting { get; set; } = new VoiceSetting();

        public bool VoiceState
        {
            get { return VoiceSetting.VoiceState; }
            set { VoiceSetting.VoiceState = value; }
        }

        /// <summary>
        /// A missing or unreadable Voice.Config leaves voice off.
        /// </summary>
        public bool GetVoiceSetting()
        {
            VoiceSetting = XmlHelper.LoadFileToModel<VoiceSetting>(SettingsPathHelper.GetConfigFilePath(SettingsPathHelper.ConfigFileType.Voice)) ?? new VoiceSetting();
            return VoiceState;
        }

        public bool SaveVoiceSetting(bool state)
        {
            VoiceState = state;
            if (!XmlHelper.SaveXml(XmlHelper.ModelToXml(VoiceSetting), SettingsPathHelper.GetConfigFilePath(SettingsPathHelper.ConfigFileType.Voice)))
            {
                return false;
            }
            VoiceSetting.OnChanged();
            return true;
        }

        /// <summary>
        /// Speaks the message on the default audio device and returns when it is said; throws where the system has no speech.
        /// </summary>
        public void SpeechSynthesis(string Message)
        {
            using (var synthesizer = new SpeechSynthesizer())
            {
                synthesizer.SetOutputToDefaultAudioDevice();
                synthesizer.Speak(Message);
            }
        }

        public void PlayVoice(string VoiceFile)
        {
            using (var player = new SoundPlayer(VoiceFile))
            {
                player.PlaySync();
            }
        }
    }
}
