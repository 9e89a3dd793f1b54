/*
 * Defines the printer contract: loading and saving settings, a CanPrint flag, opening the cash
 * box, getting a QR code string, and printing a model through a template.
 */
namespace Raldalin.RetailPos.Interface {
  public interface IPrinterSettingsService {
    PrinterSettings Get();

    void Save(PrinterSettings settings);

    bool CanPrint { get; set; }

    /// <summary>
    /// 获取收款码图片地址
    /// </summary>
    /// <param name="OrderId"></param>
    /// <param name="SumAmount"></param>
    /// <returns></returns>
    string GetQRCode(string OrderId, decimal SumAmount);

    void OpenCashBox();
    void Print(IModelPropertyCollection modelPropertyCollection, object model, string templateFile);

  }
}
