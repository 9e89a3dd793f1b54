/*
 * Reads and writes printer settings as attributes of one PrinterSettings root element in
 * Printer.Config, inside the settings folder. Print templates are looked up in the same folder.
 * Get parses the file into a PrinterSettings object and refreshes CanPrint. Save writes the object
 * back and, when payment-type flags are supplied, updates the IsShow attributes in
 * OrderTemplate.xml. OpenCashBox, Print and PagePrint fetch the settings through
 * Api.PrinterSettingsService.Get on every call instead of keeping them, and then send raw bytes or
 * a rendered flow document to the printer named in those settings. GetQRCode posts an order amount
 * to a remote endpoint and returns base64 QR image text, or an empty string on any failure.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Printing;
using System.Text;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml.Linq;
using Raldalin.RetailPos.Common;
using System.Collections.Generic;
using System.Xml;
using Newtonsoft.Json;
using System.Data;
using System.Configuration;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 打印机设置服务
    /// </summary>
    public class PrinterSettingsService : IPrinterSettingsService
    {
        public string BusinessGuid = "";
        public string MinAmount = "";
        private Configuration _config;
        /// <summary>
        /// 打印机设置
        /// </summary>
        private readonly string ConfigFilePath = SettingsPathHelper.GetOrCreateSettingsPath();//打印机配置路径
        /// <summary>
        /// 打印机设置文件
        /// </summary>
        private const string PrinterSettingFileName = "Printer.Config";//打印机配置文件文件名
        /// <summary>
        /// 打印方法委托
        /// </summary>
        /// <param name="pdlg"></param>
        /// <param name="paginator"></param>
        public delegate void DoPrintMethod(PrintDialog pdlg, DocumentPaginator paginator);

        /// <summary>
        /// 获取打印配置
        /// </summary>
        /// <returns></returns>
        public PrinterSettings Get()
        {
            // Get is a full re-read of the file on every call; nothing is cached between calls
            // except the CanPrint flag.
            var path = Path.Combine(ConfigFilePath, PrinterSettingFileName);
            // Any failure while loading or parsing is replaced by one generic exception asking the
            // user to check the configuration. The caught exception's details are not passed on.
            try
            {
                // If the file is missing, Get returns null rather than defaults. Print and
                // PagePrint then skip printing silently, and OpenCashBox reports an error.
                if (File.Exists(path))
                {
                    XDocument document = XDocument.Load(path);
                    // Element returns null when the root is not named PrinterSettings. The next
                    // Attributes call then throws, which lands in the catch.
                    XElement printerSettingElement = document.Element("PrinterSettings");
                    var salePrinterEnableAttribute = default(XAttribute);
                    var salePrinterNameAttribute = default(XAttribute);
                    var BusinessGuidAttribute = default(XAttribute);
                    var MinAmountAttribute = default(XAttribute);
                    var Ticket_Ip = default(XAttribute);
                    var Ticket_Port = default(XAttribute);
                    var IsCardPrint = default(XAttribute);
                    var IsCashPrint = default(XAttribute);
                    var IsQcodePrint = default(XAttribute);
                    var IsScorePrint = default(XAttribute);
                    var IsUnionPrint = default(XAttribute);
                    var IsSplit = default(XAttribute);
                    var ItemQty = default(XAttribute);
                    var PaperSpec = default(XAttribute);

                    // Each optional attribute is captured only when present and otherwise stays
                    // null. The null-conditional reads in the initializer below turn a missing
                    // attribute into null, false or a numeric default.
                    if (printerSettingElement.Attributes("SalePrinterEnable").Count() > 0)
                    {
                        salePrinterEnableAttribute = printerSettingElement.Attributes("SalePrinterEnable").FirstOrDefault();
                    }
                    if (printerSettingElement.Attributes("SalePrinterName").Count() > 0)
                    {
                        salePrinterNameAttribute = printerSettingElement.Attributes("SalePrinterName").FirstOrDefault();
                    }
                    if (printerSettingElement.Attributes("BusinessGuid").Count() > 0)//新增小票二维码
                    {
                        BusinessGuidAttribute = printerSettingElement.Attributes("BusinessGuid").FirstOrDefault();
                    };
                    if (printerSettingElement.Attributes("MinAmount").Count() > 0)//新增小票二维码
                    {
                        MinAmountAttribute = printerSettingElement.Attributes("MinAmount").FirstOrDefault();
                    };
                    if (printerSettingElement.Attributes("Ticket_Ip").Count() > 0)//票据编号
                    {
                        Ticket_Ip = printerSettingElement.Attributes("Ticket_Ip").FirstOrDefault();
                    };
                    if (printerSettingElement.Attributes("Ticket_Port").Count() > 0)//票据端口
                    {
                        Ticket_Port = printerSettingElement.Attributes("Ticket_Port").FirstOrDefault();
                    };
                    if (printerSettingElement.Attributes("IsCardPrint").Count() > 0)//是否打印储值卡消费
                    {
                        IsCardPrint = printerSettingElement.Attributes("IsCardPrint").FirstOrDefault();
                    };
                    if (printerSettingElement.Attributes("IsCashPrint").Count() > 0)//是否打印现金消费
                    {
                        IsCashPrint = printerSettingElement.Attributes("IsCashPrint").FirstOrDefault();
                    };
                    if (printerSettingElement.Attributes("IsQcodePrint").Count() > 0)//是否打印支付宝消费
                    {
                        IsQcodePrint = printerSettingElement.Attributes("IsQcodePrint").FirstOrDefault();
                    };
                    if (printerSettingElement.Attributes("IsScorePrint").Count() > 0)//是否打印积分消费
                    {
                        IsScorePrint = printerSettingElement.Attributes("IsScorePrint").FirstOrDefault();
                    };
                    if (printerSettingElement.Attributes("IsUnionPrint").Count() > 0)//是否打印银联消费
                    {
                        IsUnionPrint = printerSettingElement.Attributes("IsUnionPrint").FirstOrDefault();
                    };
                    if (printerSettingElement.Attributes("IsSplit").Count() > 0)//是否整单打印
                    {
                        IsSplit = printerSettingElement.Attributes("IsSplit").FirstOrDefault();
                    };
                    if (printerSettingElement.Attributes("ItemQty").Count() > 0)//货品每页展示条数
                    {
                        ItemQty = printerSettingElement.Attributes("ItemQty").FirstOrDefault();
                    };
                    if (printerSettingElement.Attributes("PaperSpec").Count() > 0)//纸张规格
                    {
                        PaperSpec = printerSettingElement.Attributes("PaperSpec").FirstOrDefault();
                    };
                    // SalePrinterEnable is the only required attribute: Boolean.Parse throws on
                    // null or on non-boolean text, which sends the call to the catch. The other
                    // flags count as true only when their text is exactly "true", so "True" reads
                    // as false. Save writes bools through LinQ to XML in lowercase, so its own
                    // output round-trips. BusinessGuid ignores the file and takes the logged-in
                    // user's SignatureInfoId. A missing ItemQty gives 20 and a missing PaperSpec
                    // gives 0. The explicit int casts throw on non-numeric text.
                    var result = new PrinterSettings
                    {
                        SalePrinterName = salePrinterNameAttribute?.Value,
                        SalePrinterEnable = Boolean.Parse(salePrinterEnableAttribute?.Value),
                        PrintTemplateFilePath = ConfigFilePath,
                        DateReportTemplateFile = "DateReportTemplate.xml",
                        MonthReportTemplateFile = "MonthReportTemplate.xml",
                        OrderPrintTemplateFile = "OrderTemplate.xml",
                        ChangeAndRefundPrintTemplateFile = "ChangeAndRefundOrderTemplate.xml",
                        PriceTagTemplateFile = "PriceTagTemplate.xml",
                        RechargeOrderTemplateFile = "RechargeOrderTemplate.xml",
                        BusinessGuid = Api.LoginService.CurrentLoginUserInfo.SignatureInfoId.ToString(),
                        MinAmount = MinAmountAttribute?.Value,
                        Ticket_Ip = Ticket_Ip?.Value,
                        Ticket_Port = Ticket_Port?.Value,
                        IsCardPrint = IsCardPrint?.Value == "true" ? true : false,
                        IsCashPrint = IsCashPrint?.Value == "true" ? true : false,
                        IsQcodePrint = IsQcodePrint?.Value == "true" ? true : false,
                        IsScorePrint = IsScorePrint?.Value == "true" ? true : false,
                        IsUnionPrint = IsUnionPrint?.Value == "true" ? true : false,
                        IsSplit = IsSplit?.Value == "true" ? true : false,
                        ItemQty = ItemQty == null ? 20 : (int)ItemQty,
                        PaperSpec = PaperSpec == null ? 0 : (int)PaperSpec
                    };
                    // CanPrint is refreshed only here. It reflects the last successful Get, not a
                    // later Save or a failed read.
                    CanPrint = result.SalePrinterEnable;
                    return result;
                }
                return null;
            }
            catch (Exception e)
            {
                throw new Exception("读取打印机配置时出错，请检查配置是否正确！");
            }
        }

        /// <summary>
        /// 查询票据金额是否可以打印
        /// </summary>
        private void CheckInvoiceState()
        {
        }

        /// <summary>
        /// 保存打印机配置
        /// </summary>
        /// <param name="settings"></param>
        public void Save(PrinterSettings settings)
        {
            var path = Path.Combine(ConfigFilePath, PrinterSettingFileName);//打印配置文件路径

            // The element is built from scratch, so any attribute not set below disappears from
            // the file on the next save.
            XElement element = new XElement("PrinterSettings");
            // SetAttributeValue removes the attribute when the value is null. A null printer name,
            // MinAmount, IP or port is therefore left out of the file and reads back as null in
            // Get.
            element.SetAttributeValue(XName.Get("SalePrinterEnable"), settings.SalePrinterEnable);
            element.SetAttributeValue(XName.Get("SalePrinterName"), settings.SalePrinterName);
            element.SetAttributeValue(XName.Get("BusinessGuid"), settings.BusinessGuid);
            element.SetAttributeValue(XName.Get("MinAmount"), settings.MinAmount);
            element.SetAttributeValue(XName.Get("Ticket_Ip"), settings.Ticket_Ip);//票据编号
            element.SetAttributeValue(XName.Get("Ticket_Port"), settings.Ticket_Port);//票据端口
            element.SetAttributeValue(XName.Get("IsCardPrint"), settings.IsCardPrint);//是否打印储值卡消费
            element.SetAttributeValue(XName.Get("IsCashPrint"), settings.IsCashPrint);//是否打印现金消费
            element.SetAttributeValue(XName.Get("IsQcodePrint"), settings.IsQcodePrint);//是否打印支付宝消费
            element.SetAttributeValue(XName.Get("IsScorePrint"), settings.IsScorePrint);//是否打印积分消费
            element.SetAttributeValue(XName.Get("IsUnionPrint"), settings.IsUnionPrint);//是否打印银联消费
            element.SetAttributeValue(XName.Get("IsSplit"), settings.IsSplit);//是否整单打印
            element.SetAttributeValue(XName.Get("ItemQty"), settings.ItemQty);//货品每页展示条数
            element.SetAttributeValue(XName.Get("PaperSpec"), settings.PaperSpec);//纸张规格
            // The file is overwritten with this element as its root, which is the layout Get
            // expects.
            element.Save(path);
            // OnChanged is raised only after the file has been written. If Save throws, listeners
            // are not told.
            settings.OnChanged();
            // Payment-type flags are optional. When they are null, OrderTemplate.xml is left
            // untouched.
            if (settings.PayTypeDic != null)
            {
                SaveOrderTemplate(settings.PayTypeDic);
            }
        }


        /// <summary>
        /// 保存销售单模板
        /// </summary>
        /// <param name="PayTypeDic"></param>
        public void SaveOrderTemplate(Dictionary<string, string> PayTypeDic)
        {
            // OrderTemplate.xml is loaded from the settings folder. A missing file makes Load
            // throw, and the exception reaches the caller, including Save.
            XmlDocument xmlDoc = new XmlDocument();
            string templatePath = (Path.Combine(ConfigFilePath, "OrderTemplate.xml"));
            xmlDoc.Load(templatePath);
            XmlElement element = xmlDoc.DocumentElement;
            XmlNodeList nodeList = element.ChildNodes;
            // Only the root's direct children are visited. Each child is cast to XmlElement, so
            // the cast throws if any child at this level is not an element.
            foreach (XmlNode node in nodeList)
            {
                XmlElement xe = (XmlElement)node;
                // The dictionary lookups throw KeyNotFoundException when a key is absent.
                // PayTypeDic must hold every key whose binding appears in the template: Cash,
                // Scanning, Storage, Shopping, Integral and QRCode. Children with any other
                // BindingData are left as they are.
                if (xe.GetAttribute("BindingData") == "Cash")
                {
                    xe.SetAttribute("IsShow", PayTypeDic["Cash"]);
                }
                else if (xe.GetAttribute("BindingData") == "Scanning")
                {
                    xe.SetAttribute("IsShow", PayTypeDic["Scanning"]);
                }
                else if (xe.GetAttribute("BindingData") == "Storage")
                {
                    xe.SetAttribute("IsShow", PayTypeDic["Storage"]);
                }
                else if (xe.GetAttribute("BindingData") == "Shopping")
                {
                    xe.SetAttribute("IsShow", PayTypeDic["Shopping"]);
                }
                else if (xe.GetAttribute("BindingData") == "Integral")
                {
                    xe.SetAttribute("IsShow", PayTypeDic["Integral"]);
                }
                else if (xe.GetAttribute("BindingData") == "QRImage")
                {
                    // The QRImage and QRCode bindings both follow the single QRCode flag, so the
                    // image and its code are shown or hidden together.
                    xe.SetAttribute("IsShow", PayTypeDic["QRCode"]);
                }
                else if (xe.GetAttribute("BindingData") == "QRCode")
                {
                    xe.SetAttribute("IsShow", PayTypeDic["QRCode"]);
                }
                else
                {

                }
            }
            // The file is written only after every node has been updated. An exception midway
            // leaves the file on disk unchanged.
            xmlDoc.Save(templatePath);
        }

        /// <summary>
        /// 获取微信支付二维码
        /// </summary>
        /// <param name="OrderId"></param>
        /// <param name="SumAmount"></param>
        /// <returns></returns>
        public string GetQRCode(string OrderId, decimal SumAmount)
        {
            // Every failure returns an empty string, the same value as a server-reported failure,
            // so callers cannot tell the cases apart. Failures include a network error, an HTTP
            // error status (GetResponse throws), a missing login or JSON that does not parse.
            try
            {
                // 要发送的网址
                string requestUrl = "http://test-open.retailvendor.example/api/EInvoice/ApplyQRcodeWithoutTaxInfo"; //小票二维码

                // 创建Http请求

                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(requestUrl);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";  // 指定消息正文为application/json
                //商品列表
                List<Item> items = new List<Item>();
                // The whole amount becomes one line item. For example, SumAmount 25.50 gives
                // GoodNum 1, UnitPrice 25.50 and item SumAmount 25.50.
                Item item = new Item();
                item.GoodName = "商品消费";
                item.GoodNum = 1;
                item.SumAmount = SumAmount;
                item.UnitPrice = SumAmount;
                items.Add(item);
                QRCodeRequest Requst = new QRCodeRequest();
                // The company and signature ids come from the current login. If no user is logged
                // in, this throws and the catch returns an empty string.
                Requst.MID = Api.LoginService.CurrentLoginUserInfo.CompanyId;
                Requst.SignatureInfoId = Api.LoginService.CurrentLoginUserInfo.SignatureInfoId;
                Requst.OrderId = OrderId;
                Requst.SumAmount = SumAmount;
                Requst.Items = items;
                string requestJson = JsonHelper.ToJson(Requst);// 准备请求数据

                // The JSON body must be fully written and the request stream closed before
                // GetResponse sends the request.
                using (StreamWriter dataStream = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    dataStream.Write(requestJson);
                    dataStream.Close();
                }

                // 发送请求
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    // 读取返回消息
                    string encoding = httpWebResponse.ContentEncoding;
                    // An empty encoding header falls back to UTF-8. A name that
                    // Encoding.GetEncoding does not recognise throws, and the catch turns that
                    // into an empty result.
                    if (encoding == null || encoding.Length < 1)
                    {
                        encoding = "UTF-8"; //默认编码
                    }
                    using (StreamReader reader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.GetEncoding(encoding)))
                    {
                        string QRContent = reader.ReadToEnd();//返回Json数据
                        OperateResult<QRCodeResponse> result = JsonHelper.ToObject<OperateResult<QRCodeResponse>>(QRContent);
                        // Only a result with Successed set yields text, namely the base64 QR image
                        // from Data. Otherwise an empty string is returned.
                        if (result.Successed)
                        {
                            return result.Data.QrcodeBase64;
                        }
                        else
                            return "";
                    }
                }
            }
            catch (Exception ex)
            {
                return "";
            }
        }



        /// <summary>
        /// MD5加密
        /// </summary>
        /// <param name="str"> 待加密字符串</param>
        /// <param name="code"> 16 或 32</param>
        /// <returns></returns>
        public static string QRCode_GetMD5(string str, int code = 32)
        {
            // Returns the upper-case hex MD5 hash of str as produced by FormsAuthentication. With
            // code 16 it returns the 16 characters starting at offset 8, which is the middle of
            // the 32. Any code other than 16 or 32 returns an empty string.
            string result = string.Empty;

            #region 说明
            // ------------------------
            //  字母大小不影响（32）
            // 123456789 ： 25F9E794323B453885F5181F1B624D0B
            // abc :  900150983cd24fb0d6963f7d28e17f72
            // ------------------------

            ///(16)
            //System.Web.Security.FormsAuthentication 方法获取 和 正常（32） MD5（32位）后的到中间16位
            //有可能 出现 MD5 后 中间16 位编码 撞车产生 数据（因子）一致，多用于混淆账号密码使用 
            #endregion

            if (code == 16)
            {
                result = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(str, "MD5").Substring(8, 16);
            }
            if (code == 32)
            {
                result = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(str, "MD5");
            }
            return result;
        }

        /// <summary>
        /// 开钱箱
        /// </summary>
        public void OpenCashBox()
        {
            // Every failure is replaced by one generic message. This includes the missing-settings
            // exception thrown just below, so its text never reaches the caller.
            try
            {
                var printer = Api.PrinterSettingsService.Get();
                if (printer == null)
                {
                    throw new Exception("请先配置打印设置。");
                }
                // Five characters with codes 27, 112, 0, 128 and 128 are encoded with
                // Encoding.Default and sent as raw bytes to the printer named SalePrinterName.
                string cmd = ((char)27).ToString() + ((char)112) + ((char)0) + ((char)128) + ((char)128);
                Byte[] bytes = Encoding.Default.GetBytes(cmd);
                PrinterHelper.SendBytesToPrinter(printer.SalePrinterName, bytes);
            }
            catch (Exception ex)
            {
                throw new Exception("打开失败，请检查打印配置是否正确。");
            }
        }

        //普通打印机
        private static void DoPrint(PrintDialog pdlg, DocumentPaginator paginator)
        {
            // Prints the paginated document on the dialog's selected printer under the job name
            // "Order Document".
            pdlg.PrintDocument(paginator, "Order Document");
        }

        /// <summary>
        /// 打印单据
        /// </summary>
        /// <param name="modelPropertyCollection">数据集</param>
        /// <param name="model">数据</param>
        /// <param name="templateFile">模板路径</param>
        public void Print(IModelPropertyCollection modelPropertyCollection, object model, string templateFile)
        {
            // The work runs through the WPF application dispatcher because flow documents are
            // dispatcher-bound objects. Invoke is synchronous, so exceptions thrown inside come
            // back here and are rethrown to the caller.
            try
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    var printer = Api.PrinterSettingsService.Get();
                    // When the settings are missing or printing is disabled, nothing is printed
                    // and no error is raised.
                    if (printer != null && printer.SalePrinterEnable)
                    {
                        string cmd = ((char)27).ToString() + ((char)112) + ((char)0) + ((char)128) + ((char)128);
                        Byte[] bytes = Encoding.Default.GetBytes(cmd);
                        string strWxEWM = "";
                        if (printer.IsQcodePrint && !string.IsNullOrEmpty(printer.BusinessGuid))
                        {
                        }
                        // PaperSpec 1 with the sale-order template renders OrderDocument.xaml
                        // through OrderDocumentRenderer and prints it with PrintA. Every other
                        // combination deserializes the named XML template and prints through
                        // Print. For example, PaperSpec 0 with OrderTemplate.xml takes the second
                        // path.
                        if (printer.PaperSpec == 1 && templateFile == "OrderTemplate.xml")//整单打印
                        {
                            var flowDocument = Api.FlowDocumentProcessor.LoadDocumentAndRender(Path.Combine(printer.PrintTemplateFilePath, "OrderDocument.xaml"), model, new OrderDocumentRenderer());
                            var pq = PrinterInfo.FindPrinterByName(printer.SalePrinterName);
                            FlowDocumentPrinter documentPrinter = new FlowDocumentPrinter(pq);
                            documentPrinter.PrintA(flowDocument);
                        }
                        else
                        {
                            Template template;
                            // templateFile is resolved inside the settings folder. A missing or
                            // malformed template throws out of the dispatcher call.
                            using (Stream stream = File.OpenRead(Path.Combine(printer.PrintTemplateFilePath, templateFile)))
                            {
                                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(Template));
                                template = (Template)serializer.Deserialize(stream);
                            }
                            var document = Api.FlowDocumentProcessor.CreateDocument(new DefaultModelProcessor(modelPropertyCollection), template, model, strWxEWM);
                            // The target queue is looked up by the configured SalePrinterName.
                            var pq = PrinterInfo.FindPrinterByName(printer.SalePrinterName);
                            FlowDocumentPrinter documentPrinter = new FlowDocumentPrinter(pq);
                            documentPrinter.Print(document, "RALDALIN POS Printer Document");
                        }
                    }
                }));
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// 打印单据 标签
        /// </summary>
        /// <param name="modelPropertyCollection">数据集</param>
        /// <param name="model">数据</param>
        /// <param name="templateFile">模板路径</param>
        public void PagePrint(IModelPropertyCollection modelPropertyCollection, object model, string templateFile)
        {
            // This follows the same template path as Print, with three differences: it runs on the
            // calling thread instead of through the dispatcher, it never takes the PaperSpec
            // branch, and it passes an empty QR string. Missing settings or disabled printing
            // again mean nothing is printed.
            try
            {
                var printer = Api.PrinterSettingsService.Get();
                if (printer != null && printer.SalePrinterEnable)
                {
                    string cmd = ((char)27).ToString() + ((char)112) + ((char)0) + ((char)128) + ((char)128);
                    Byte[] bytes = Encoding.Default.GetBytes(cmd);
                    Template template;
                    using (Stream stream = File.OpenRead(Path.Combine(printer.PrintTemplateFilePath, templateFile)))
                    {
                        var serializer = new System.Xml.Serialization.XmlSerializer(typeof(Template));
                        template = (Template)serializer.Deserialize(stream);
                    }
                    // The model's properties are read through DefaultModelProcessor over the
                    // supplied collection when the template is filled.
                    var document = Api.FlowDocumentProcessor.CreateDocument(new DefaultModelProcessor(modelPropertyCollection), template, model, "");
                    var pq = PrinterInfo.FindPrinterByName(printer.SalePrinterName);
                    FlowDocumentPrinter documentPrinter = new FlowDocumentPrinter(pq);
                    documentPrinter.Print(document, "RALDALIN POS Printer Document");
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// 是否允许打印
        /// 判断是否
        ///1、设置了打印机名称并且名称不为空
        ///2、配置为允许打印
        /// </summary>
        public bool CanPrint { get; set; }


        /// <summary>
        /// 用于解析JSON格式数据
        /// </summary>       
        public class Qrcode
        {
            public string QrcodeBase64 { get; set; }
            public string InvoiceOrgNumber { get; set; }//用于票据核验编码

        }
    }
}
