using System;
using System.IO.Ports;
using System.Windows.Input;
using Raldalin.RetailPos.Common.Enums;
using Raldalin.RetailPos.Interface;
using Xunit;

namespace Raldalin.RetailPos.Tests
{
    /// <summary>J03 and J54–J62: the settings pages' saves, read back the way the program reads them.</summary>
    [Collection("pos")]
    public class SettingsJobTests
    {
        private readonly PosServerFixture pos;

        public SettingsJobTests(PosServerFixture pos) => this.pos = pos;

        [Fact]
        public void ServerSettingsAreSavedAndReadBackAtStart()
        {
            var saved = (SettingHelper.Setting.Server, SettingHelper.Setting.Schema, SettingHelper.Setting.Port);
            try
            {
                SettingHelper.Setting.Server = "localhost";
                SettingHelper.Setting.Schema = "https";
                SettingHelper.Setting.Port = 8443;
                SettingHelper.SaveConfig();
                UrlHelper.UrlApiServer = "elsewhere";
                SettingHelper.GetConfig();
                Assert.Equal("https://localhost:8443/api/", UrlHelper.UrlServer);
            }
            finally
            {
                (SettingHelper.Setting.Server, SettingHelper.Setting.Schema, SettingHelper.Setting.Port) = saved;
                SettingHelper.SaveConfig();
                SettingHelper.GetConfig();
            }
        }

        [Fact]
        public void ReceiptPrinterSettingsAreSavedAndReadBack()
        {
            var settings = new PrinterSettings { SalePrinterEnable = true, SalePrinterName = "Receipt", IsSplit = true, ItemQty = 12, PaperSpec = 1 };
            Api.PrinterSettingsService.Save(settings);
            var read = Api.PrinterSettingsService.Get();
            Assert.True(read.SalePrinterEnable);
            Assert.Equal("Receipt", read.SalePrinterName);
            Assert.True(read.IsSplit);
            Assert.Equal(12, read.ItemQty);
            Assert.Equal(1, read.PaperSpec);
        }

        [Fact]
        public void PoleDisplaySettingsAreSavedAndTheAmountIsSentAsEscPos()
        {
            Api.SerialService.Port = "COM7";
            Api.SerialService.BaudRate = 9600;
            Api.SerialService.Parity = Parity.Even;
            Api.SerialService.SaveSerialSetting();
            var read = new SerialService().SerialSetting();
            Assert.Equal("COM7", read.Port);
            Assert.Equal(9600, read.BaudRate);
            Assert.Equal(Parity.Even, read.Parity);

            // ESC s <light> ESC Q A <amount> CR: the total light is the third.
            Assert.Equal("\x1Bs2\x1BQA" + 12.5m.ToString("N2") + "\r", SerialConverter.Decimal2AmountStr(12.5m, EscCmdType.Total));
        }

        [Fact]
        public void HotkeyListHoldsTheCheckoutKeys()
        {
            Assert.Contains(Key.F8, Api.HotkeyService.Keys);
            Assert.Contains(Key.Space, Api.HotkeyService.Keys);
            Assert.Contains(Key.Escape, Api.HotkeyService.Keys);
        }

        [Fact]
        public void HoldOrderMemoAndMiniAppNoticeSwitchesAreSaved()
        {
            Api.OrderService.CanHangOrderMemo = true;
            Api.OrderService.CanMiniOrderTip = false;
            Assert.True(Api.OrderService.SaveOrderMemoInfo());
            var read = new OrderService();
            Assert.True(read.CanHangOrderMemo);
            Assert.False(read.CanMiniOrderTip);
        }
    }
}
