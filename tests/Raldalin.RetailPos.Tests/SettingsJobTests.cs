/*
 * Saves each settings page's values and reads them back through a separate path: a fresh service
 * instance, the config reload, or the server snapshot, so a value only held in memory can't pass.
 * It also checks the plain conversions the pages rely on: the pole display's command string, the
 * scale frame parser and the pairing QR code round trip through ZXing. Tests that change shared
 * static settings restore them, and the rest write values any later run can overwrite.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Input;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Enums;
using Raldalin.RetailPos.Interface;
using Raldalin.RetailPos.UI;
using Xunit;
using ZXing;

namespace Raldalin.RetailPos.Tests
{
    /// <summary>The settings pages' saves, read back the way the program reads them.</summary>
    [Collection("pos")]
    public class SettingsJobTests
    {
        private readonly PosServerFixture pos;

        public SettingsJobTests(PosServerFixture pos) => this.pos = pos;

        [Fact]
        public void ServerSettingsAreSavedAndReadBackAtStart()
        {
            // The tuple keeps the real connection settings so the finally block can save them back
            // for the other tests sharing the fixture.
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
            // ParaAdView saves and shows the parity through DataConverter: 奇 is odd.
            Api.SerialService.Parity = DataConverter.StringToParity("奇");
            Api.SerialService.SaveSerialSetting();
            // A new SerialService reads the stored setting rather than the fields just set on the
            // shared instance, so the assertions prove the save reached storage.
            var read = new SerialService().SerialSetting();
            Assert.Equal("COM7", read.Port);
            Assert.Equal(9600, read.BaudRate);
            Assert.Equal(Parity.Odd, read.Parity);
            Assert.Equal("奇", DataConverter.ParityToString(read.Parity));

            // ESC s <light> ESC Q A <amount> CR: the total light is the third.
            Assert.Equal("\x1Bs2\x1BQA" + 12.5m.ToString("N2") + "\r", SerialConverter.Decimal2AmountStr(12.5m, EscCmdType.Total));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void VoiceOnOffIsSavedAndReadBack(bool on)
        {
            Assert.True(Api.VoiceService.SaveVoiceSetting(on));
            // A new VoiceService is used for the same reason: the value must come from what was
            // saved.
            Assert.Equal(on, new VoiceService().GetVoiceSetting());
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
            // Constructing a new OrderService must load both switches from the saved setting.
            var read = new OrderService();
            Assert.True(read.CanHangOrderMemo);
            Assert.False(read.CanMiniOrderTip);
        }

        [Fact]
        public void ScaleSettingsAreSavedAndReadBack()
        {
            // WeightService can't be made under Mono (its constructor sets SerialPort.ReceivedBytesThreshold,
            // not implemented there): its own save and load run on instances made without the constructor.
            var scale = (WeightService)FormatterServices.GetUninitializedObject(typeof(WeightService));
            scale.IsOn = true;
            scale.Port = "COM3";
            scale.CurrentScale = ScaleType.Custom;
            scale.SaveWeightDevSetting();
            // A second uninitialized instance has no leftover state, so IsOn, Port and
            // CurrentScale can only come from GetWeightDevSetting.
            var read = (WeightService)FormatterServices.GetUninitializedObject(typeof(WeightService));
            read.GetWeightDevSetting();
            Assert.True(read.IsOn);
            Assert.Equal("COM3", read.Port);
            Assert.Equal(ScaleType.Custom, read.CurrentScale);
        }

        [Theory]
        [InlineData("+001.250kg\r\n", true, false, 1.250)]
        [InlineData("OL,GS,------kg\r\n", false, false, 0)]
        public void ThePreviewTellsAnUnsettledOrUnreadableScaleFrame(string frame, bool valid, bool stable, double weight)
        {
            // The first frame parses to 1.250 kg but is reported as not stable; the all-dash frame
            // is reported as invalid with weight 0, so the preview can tell both cases apart.
            var reading = WeightService.GetWeightScaleInfo(Encoding.ASCII.GetBytes(frame));
            Assert.Equal(valid, reading.IsValid);
            Assert.Equal(stable, reading.IsStable);
            Assert.Equal((decimal)weight, reading.Weight);
        }

        [Fact]
        public void TerminalPairingQrCodeCarriesTheTillsAddressStoreAndMachine()
        {
            pos.LogIn();
            var user = Api.LoginService.CurrentLoginUserInfo;
            // The text ParaPosDevView puts in the code for the payment terminal to scan.
            var text = DnsHelper.GetIpv4Address().FirstOrDefault() + "|3034|" + user.Store.Id + "|" + user.Store.StoreName + "|" + user.MachineNo;
            // The code is rendered by the program's generator and read back with ZXing's
            // BarcodeReader, so the test checks the image itself as well as the text.
            var read = new BarcodeReader().Decode(QrCoderHelper.GeneratorQR(text));
            Assert.Equal(BarcodeFormat.QR_CODE, read.BarcodeFormat);
            Assert.Equal(text, read.Text);
            // The first field is the host's IPv4 address, which depends on the machine running the
            // test, so only the fields after it are compared with fixed values: port 3034, store
            // 101, the store name and machine POS01.
            Assert.Equal(new[] { "3034", "101", "Demo Store Downtown", "POS01" }, read.Text.Split('|').Skip(1));
        }
    }
}
