/*
 * Defines a contract that holds server credentials and a remote URL, plus key/value app-config
 * reads and updates.
 */
namespace Raldalin.RetailPos.Interface {
  public interface IServerService {
    string UserName { get; set; }
    string UserPwd { get; set; }
    string RemoteUrl { get; set; }
    void GotoServer();
    void UpdateAppConfig(string newKey, string newValue);
    string GetAppConfig(string strKey);
  }
}
