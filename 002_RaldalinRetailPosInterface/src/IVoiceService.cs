/*
 * Defines the voice contract: a state flag with bool-returning load and save calls, plus
 * text-to-speech and playing a voice file.
 */
namespace Raldalin.RetailPos.Interface {
  public interface IVoiceService {
    bool VoiceState { get; set; }
    bool GetVoiceSetting();
    bool SaveVoiceSetting(bool state);
    VoiceSetting VoiceSetting { get; set; }

    /// <summary>
    /// 语音合成
    /// </summary> 
    void SpeechSynthesis(string Message);

    void PlayVoice(string VoiceFile);
  }


}
