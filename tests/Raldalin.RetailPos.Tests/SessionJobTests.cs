/*
 * Checks the till's session services against the test server the shared "pos" collection fixture
 * runs. It covers four cases: a refused registration leaves no registration file, the update
 * folder points at the settings server and its Update.xml parses, log-in stores the token and
 * user, and a bad log-in is refused with a message. The fixture's RemoveRegistration,
 * WriteRegistration and LogIn set up each test's state before it calls the services through the
 * static Api entry point.
 */
using System.IO;
using Raldalin.RetailPos.Common.Xml;
using Raldalin.RetailPos.Interface;
using Xunit;

namespace Raldalin.RetailPos.Tests
{
    /// <summary>Registering the till, logging in, the update check.</summary>
    [Collection("pos")]
    public class SessionJobTests
    {
        private readonly PosServerFixture pos;

        public SessionJobTests(PosServerFixture pos) => this.pos = pos;

        [Fact]
        public void RegisteringTheTillIsRefusedAndLeavesItUnregistered()
        {
            pos.RemoveRegistration();
            var result = Api.ActiveService.SoftActive("R01");
            // A refused registration must leave nothing behind: neither the registration file nor
            // an active state.
            Assert.False(result.Successed);
            Assert.False(string.IsNullOrEmpty(result.Message));
            Assert.False(File.Exists(PathHelper.PathRegInfo));
            Assert.False(Api.ActiveService.CheckActiveState());
        }

        /// <summary>UpdateService's check reads this file (the check itself takes the program's version from the
        /// entry exe, which a test run has not).</summary>
        [Fact]
        public void TheUpdateCheckReadsTheUpdateFileOfTheSettingsServer()
        {
            Assert.Equal(pos.Server.Prefix + "fs/pos/Erp/", PathHelper.RemoteUpdateFolder);
            var info = XmlHelper.LoadFileToModel<XmlUpdateInfo>(PathHelper.RemoteUpdateFolder + "Update.xml");
            Assert.Equal("1.0.0", info.AppVersion);
            Assert.False(info.IsForceToUpdate);
        }

        [Fact]
        public void LogInGivesTokenUserAndStore()
        {
            var user = pos.LogIn();
            Assert.False(string.IsNullOrEmpty(Api.LoginService.Token));
            Assert.Same(user, Api.LoginService.CurrentLoginUserInfo);
            Assert.Equal(101, user.Store.Id);
            Assert.False(string.IsNullOrEmpty(user.UserName));
        }

        [Theory]
        [InlineData("8001", "wrong")]
        [InlineData("", "123456")]
        public void LogInIsRefusedWithTheServersMessage(string account, string password)
        {
            // Writing the registration first means the till counts as registered whatever an
            // earlier test left, so the refusal here comes from the log-in; the theory covers a
            // wrong password and an empty account.
            pos.WriteRegistration();
            var result = Api.LoginService.Login(account, password);
            Assert.False(result.Successed);
            Assert.False(string.IsNullOrEmpty(result.Message));
        }
    }
}
