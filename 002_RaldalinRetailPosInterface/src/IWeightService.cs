using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Models;

namespace Raldalin.RetailPos.Interface {
  /// <summary>
  /// 称重服务
  /// </summary>
  public interface IWeightService {
    /// <summary>
    /// Whether the scale is in use.
    /// </summary>
    bool IsOn { get; set; }
    string Port { get; set; }
    /// <summary>
    /// Latest reading from the scale.
    /// </summary>
    decimal WeightValue { get; set; }

    /// <summary>
    /// 打开称台
    /// </summary>
    void StartWeight();

    /// <summary>
    /// 关闭称台
    /// </summary>
    void StopWeight();

    /// <summary>
    /// 获取称台设置
    /// </summary>
    void GetWeightDevSetting();

    /// <summary>
    /// Stores the current scale settings.
    /// </summary>
    void SaveWeightDevSetting();

    /// <summary>
    /// 连接称台
    /// </summary>
    /// <param name="port"></param>
    void StartWeight(string port);
    /// <summary>
    /// Scale model in use.
    /// </summary>
    ScaleType CurrentScale { get; set; }
    /// <summary>
    /// Sends a scale command.
    /// </summary>
    void SetZk();
    /// <summary>
    /// Sends a scale command.
    /// </summary>
    void SetTk();


  }
}
