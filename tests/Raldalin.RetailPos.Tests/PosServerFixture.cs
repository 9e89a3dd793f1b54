using System;
using System.IO;
using PosApiServer;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Xml;
using Raldalin.RetailPos.Interface;
using Xunit;

namespace Raldalin.RetailPos.Tests
{
    /// <summary>
    /// Hosts the stand-in back office on 127.0.0.1 at a free port, points the program's settings at
    /// it the way Settings/System.Config does, and runs the program's own service start.
    /// </summary>
    public sealed class PosServerFixture : IDisposable
    {
        public ApiServer Server { get; }

        public PosServerFixture()
        {
            Server = new ApiServer(ApiServer.FreeLocalPrefix());
            Server.Start();
            // The installed program ships its Settings folder (with System.Config) beside the exe.
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings"));
            var address = new Uri(Server.Prefix);
            SettingHelper.Setting.Schema = address.Scheme;
            SettingHelper.Setting.Server = address.Host;
            SettingHelper.Setting.Port = address.Port;
            SettingHelper.Setting.UpdateServer = Server.Prefix;
            SettingHelper.SaveConfig();
            SettingHelper.GetConfig();
            ServiceStarter.CreateServices();
            Api.LanguageService = new Chinese();
        }

        /// <summary>
        /// LanguageService loads WPF resource dictionaries as it is made, and WPF does not load here:
        /// the language it would report, in its place.
        /// </summary>
        private sealed class Chinese : ILanguageService
        {
            public LanguageTypes CurrentLanguage { get; set; } = LanguageTypes.CN;
        }

        /// <summary>
        /// Writes the registration file that a till registered with the back office has: jobs
        /// behind the registration check start from here.
        /// </summary>
        public void WriteRegistration()
        {
            var registration = new ActiveResponseModel { CompanyId = 1, StoreId = 101, PosNo = "POS01", RegisterNo = "R01", DeviceNo = "D01", State = EStoresRegisterState.Usable };
            XmlHelper.SaveXml(XmlHelper.ModelToXml(registration), PathHelper.PathRegInfo);
        }

        public void RemoveRegistration() => File.Delete(PathHelper.PathRegInfo);

        /// <summary>Logs in as the seed's shop owner, behind the registration check.</summary>
        public LoginResponseModel LogIn()
        {
            WriteRegistration();
            var result = Api.LoginService.Login("8001", "123456");
            Assert.True(result.Successed, result.Message);
            return result.Data;
        }

        public void Dispose()
        {
            RemoveRegistration();
            Server.Dispose();
        }
    }

    [CollectionDefinition("pos")]
    public class PosCollection : ICollectionFixture<PosServerFixture> { }
}
