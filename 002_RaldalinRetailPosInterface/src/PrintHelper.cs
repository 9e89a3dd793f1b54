/*
 * Turns an XML receipt template and a data model into a WPF FlowDocument and prints it on the
 * configured sale printer. Print sends a fixed raw byte sequence to that printer, deserializes the
 * template, then hands it to CreateDocument. CreateDocument hides template items based on the
 * model and the image data, and CreateBlock dispatches each visible item by its ItemType to a
 * builder. Builders for tables, repeated forms and grids call CreateBlock again for child items,
 * with each bound row item as the data context. The static Base64String carries image data from
 * CreateDocument to CreateImageTemplateItem, so the two must run in that order.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;
using Raldalin.RetailPos.Common;
using System.Printing;
using System.Windows.Markup;
using System.Windows.Media.Effects;
using System.Drawing;
namespace Raldalin.RetailPos.Interface
{
	public class PrintHelper
	{
		/// <summary>
		/// Shared between calls: CreateDocument overwrites it on every call, and
		/// CreateImageTemplateItem only draws an image when it is non-empty.
		/// </summary>
		public static string Base64String = "";

		#region Print Method  

		/// <summary>
		/// The template file name is resolved relative to PrintTemplateFilePath from the printer
		/// settings. Nothing is printed when the settings are null or SalePrinterEnable is not
		/// true.
		/// </summary>
		public static void Print(IModelPropertyCollection modelPropertyCollection, object model, string templateFile)
		{
			try
			{
				PrinterSettings printSetting = Api.PrinterSettingsService.Get();
				if (printSetting != null)
				{
					if (printSetting.SalePrinterEnable == true)
					{
						// A fixed five-character sequence is built, encoded with the system
						// default code page, and sent raw to the sale printer by name before the
						// document itself is printed.
						string desEscString = "";
						desEscString += Convert.ToChar(27);
						desEscString += Convert.ToChar(112);
						desEscString += Convert.ToChar(0);
						desEscString += Convert.ToChar(128);
						desEscString += Convert.ToChar(128);
						byte[] buffer = System.Text.Encoding.Default.GetBytes(desEscString);
						RaldalinPrintCommon.PrinterHelper.SendBytesToPrinter(printSetting.SalePrinterName, buffer);


						// This is passed to CreateDocument as empty, which makes it clear
						// Base64String, hide the QRCode item and skip every Image item.
						string base64string = "";

						if (printSetting.IsQcodePrint && !string.IsNullOrEmpty(printSetting.BusinessGuid))
						{
						}

						//加载打印模板
						Template tpl;
						// The template is deserialized fresh on each call, so visibility changes
						// CreateDocument makes to its items do not carry over to the next print.
						using (Stream stream = File.OpenRead(Path.Combine(printSetting.PrintTemplateFilePath, templateFile)))
						{
							XmlSerializer xs = new XmlSerializer(typeof(Template));
							tpl = ((Template)(xs.Deserialize(stream)));
						}
						//获取模板FlowDument
						FlowDocument doc = CreateDocument(new DefaultModelProcessor(modelPropertyCollection), tpl, model, base64string);
						//获取打印机
						var printerQueue = PrinterInfo.FindPrinterByName(printSetting.SalePrinterName);
						//打印机打印
						FlowDocumentPrinter printer = new FlowDocumentPrinter(printerQueue);
						// The queue comes from the same SalePrinterName that received the raw
						// bytes, so both outputs go to one device.
						printer.Print(doc, "RALDALIN POS Printer Document");
					}
				}
			}
			catch (Exception ex)
			{

				throw ex;
			}
		}

		/// <summary>
		/// 创建文档
		/// </summary>
		/// <param name="modelProcessor">模型处理</param>
		/// <param name="tpl">模板</param>
		/// <param name="model">数据源</param>
		/// <returns></returns>
		public static FlowDocument CreateDocument(IModelProcessor modelProcessor, Template tpl, object model, string base64string = "")
		{
			//模板为空或模板项为空，返回空文档
			if (tpl.Items == null || tpl.Items.Count == 0) return null;

			// Template items are matched by their BindingData text. When a MemberPay item exists,
			// the model must be a SaleOrderInfoModel, otherwise the cast throws.
			var memberTemplate = tpl.Items.Where(o => o.BindingData == "MemberPay").FirstOrDefault();
			if (memberTemplate != null)
			{
				var saleOrder = (SaleOrderInfoModel)model;
				// With no BuyerUid, both the MemberPay and MemberInfo items are set to hidden.
				// This changes the Template object itself, so a Template passed in again keeps
				// them hidden.
				if (!saleOrder.BuyerUid.HasValue)
				{
					var memberInfo = tpl.Items.Where(o => o.BindingData == "MemberInfo").FirstOrDefault();
					memberTemplate.IsShow = "False";
					memberInfo.IsShow = "False";

				}

			}

			// Storing the image data in the static field lets CreateImageTemplateItem read it
			// without the data being passed down through CreateBlock.
			if (!string.IsNullOrEmpty(base64string))
			{
				Base64String = base64string;
			}
			else
			{
				Base64String = "";
				var qrCodeItem = tpl.Items.Where(o => o.BindingData == "QRCode").FirstOrDefault();
				if (qrCodeItem != null)
				{
					qrCodeItem.IsShow = "False";
				}
			}
			//构建文档元素
			#region
			Section body = new Section();
			// Visibility rule: an empty or null IsShow means shown; any other value goes through
			// bool.Parse, so "True" or "False" in any casing works and other text throws.
			foreach (var item in tpl.Items)
			{
				//如果IsShow为空或者IsShow为真
				if (string.IsNullOrEmpty(item.IsShow) || bool.Parse(item.IsShow) == true)
				{
					// Image items are dropped entirely when there is no image data, so no empty
					// 10-unit-margin paragraph is left on the receipt.
					if (item.ItemType == TemplateItemType.Image && string.IsNullOrEmpty(Base64String))
					{
						//如果Base64String为空，不打印QcodeImage
						continue;
					}
					var block = CreateBlock(item, modelProcessor, model);
					body.Blocks.Add(block);
				}
			}
			// All visible items go into one Section, which is added to a document carrying the
			// template-wide font and padding settings.
			FlowDocument doc = CreateDoc(tpl);
			doc.Blocks.Add(body);
			#endregion
			return doc;
		}



		#endregion Print Method  

		#region 创建文档元素
		/// <summary>
		/// Text and Txt build the same centered paragraph. Line and Text results are wrapped by
		/// CreateIncludeBlock, while Image and Label paragraphs get fixed top margins of 10 and 5
		/// instead.
		/// </summary>
		private static Block CreateBlock(TemplateItem itemTemplate, IModelProcessor modelProcessor, object model)
		{
			switch (itemTemplate.ItemType)
			{
				case TemplateItemType.Text:
					var textParagraph = new Paragraph();
					var textInline = CreateTextTemplateItem(itemTemplate, modelProcessor, model);
					if (textInline != null)
					{
						textParagraph.Inlines.Add(textInline);
					}
					textParagraph.TextAlignment = itemTemplate.TextAlignment;
					return CreateIncludeBlock(textParagraph);
				case TemplateItemType.Table:
					return CreateTableTemplateItem(itemTemplate, modelProcessor, model);
				case TemplateItemType.MutliForm:
					return CreateMutliFormTemplateItem(itemTemplate, modelProcessor, model);
				case TemplateItemType.Line:
					var lineSection = CreateLineTemplateItem(itemTemplate);
					return CreateIncludeBlock(lineSection);
				case TemplateItemType.Image:
					var parimage = new Paragraph();
					var imageline = CreateImageTemplateItem(itemTemplate);
					if (imageline != null) parimage.Inlines.Add(imageline);
					parimage.Margin = new Thickness(0, 10, 0, 0);
					return parimage;
				case TemplateItemType.Label:
					var parLabel = new Paragraph();
					var labelLine = CreateLabelTemplateItem(itemTemplate, modelProcessor, model);
					if (labelLine != null) parLabel.Inlines.Add(labelLine);
					parLabel.Margin = new Thickness(0, 5, 0, 0);
					return parLabel;

				case TemplateItemType.Section:
					// A Section item produces an empty Section and ignores its children.
					return new Section();
				case TemplateItemType.Datagrid:
					return CreateDatagridTemplateItem(itemTemplate, modelProcessor, model);
				case TemplateItemType.Txt:
					var txtParagraph = new Paragraph();
					var txtInline = CreateTextTemplateItem(itemTemplate, modelProcessor, model);
					if (txtInline != null)
					{
						txtParagraph.Inlines.Add(txtInline);
					}
					txtParagraph.TextAlignment = itemTemplate.TextAlignment;
					return CreateIncludeBlock(txtParagraph);
				default:
					return null;
			}
		}

		/// <summary>
		/// Works recursively. An item with children becomes a TextBlock holding one nested
		/// InlineUIContainer per visible child, following the same IsShow rule as CreateDocument.
		/// An item without children shows the bound value of its BindingData. The item's own font,
		/// size, padding, margin and width apply to the outer TextBlock, so children inherit them
		/// unless they set their own.
		/// </summary>
		private static Inline CreateTextTemplateItem(TemplateItem itemTpl, IModelProcessor modelProcessor, object currentDataContext)
		{
			var textBlock = new TextBlock();
			if (itemTpl.Children != null && itemTpl.Children.Any())
			{
				foreach (TemplateItem child in itemTpl.Children)
				{
					if (string.IsNullOrEmpty(child.IsShow) || bool.Parse(child.IsShow) == true)
					{
						textBlock.Inlines.Add(CreateTextTemplateItem(child, modelProcessor, currentDataContext));
					}
					
				}
			}
			else
			{
				string s = modelProcessor.GetBindingValue(itemTpl.BindingData, currentDataContext);
				var runs = new Run(s);
				textBlock.Inlines.Add(runs);
			}
			if (!string.IsNullOrWhiteSpace(itemTpl.FontFamily)) textBlock.FontFamily = new Typeface(itemTpl.FontFamily).FontFamily;
			if (itemTpl.Size > 0) textBlock.FontSize = itemTpl.Size;
			textBlock.TextWrapping = TextWrapping.WrapWithOverflow;
			textBlock.Padding = itemTpl.Padding;
			textBlock.Margin = itemTpl.Margin;
			if (itemTpl.Width > 0) textBlock.Width = itemTpl.Width;
			SetControlFontStyle(itemTpl.FontStyle, textBlock);
			SetControlFontWeight(itemTpl.FontWeight, textBlock);
			var inlineUiContainer = new InlineUIContainer(textBlock);
			return inlineUiContainer;
		}

		/// <summary>
		/// Typed as dynamic because TextBlock, Table, Section and FlowDocument share no common base
		/// that declares FontStyle. An unmatched or null string leaves the inherited style
		/// untouched.
		/// </summary>
		private static void SetControlFontStyle(string fontStyle, dynamic ctrl)
		{
			switch (fontStyle)
			{
				case "Italic":
					ctrl.FontStyle = FontStyles.Italic;
					break;

				case "Normal":
					ctrl.FontStyle = FontStyles.Normal;
					break;

				case "Oblique":
					ctrl.FontStyle = FontStyles.Oblique;
					break;
			}
		}

		/// <summary>
		/// Same dynamic dispatch as SetControlFontStyle. Names are matched exactly and
		/// case-sensitively, and any other value keeps the inherited weight.
		/// </summary>
		private static void SetControlFontWeight(string fontWeight, dynamic ctrl)
		{
			switch (fontWeight)
			{
				case "Black":
					ctrl.FontWeight = FontWeights.Black;
					break;

				case "Bold":
					ctrl.FontWeight = FontWeights.Bold;
					break;

				case "DemiBold":
					ctrl.FontWeight = FontWeights.DemiBold;
					break;

				case "ExtraBlack":
					ctrl.FontWeight = FontWeights.ExtraBlack;
					break;

				case "ExtraBold":
					ctrl.FontWeight = FontWeights.ExtraBold;
					break;

				case "ExtraLight":
					ctrl.FontWeight = FontWeights.ExtraLight;
					break;

				case "Heavy":
					ctrl.FontWeight = FontWeights.Heavy;
					break;

				case "Light":
					ctrl.FontWeight = FontWeights.Light;
					break;

				case "Medium":
					ctrl.FontWeight = FontWeights.Medium;
					break;

				case "Normal":
					ctrl.FontWeight = FontWeights.Normal;
					break;

				case "Regular":
					ctrl.FontWeight = FontWeights.Regular;
					break;

				case "SemiBold":
					ctrl.FontWeight = FontWeights.SemiBold;
					break;

				case "Thin":
					ctrl.FontWeight = FontWeights.Thin;
					break;

				case "UltraBlack":
					ctrl.FontWeight = FontWeights.UltraBlack;
					break;

				case "UltraBold":
					ctrl.FontWeight = FontWeights.UltraBold;
					break;

				case "UltraLight":
					ctrl.FontWeight = FontWeights.UltraLight;
					break;
			}
		}

		/// <summary>
		/// Has two modes. When TableRows is set, each inner list becomes one row with one cell per
		/// item, all bound to the same model. Otherwise Children are the columns: a header row is
		/// built from each column's first child, bound to the outer model, and then each bound item
		/// adds one row. For example, 2 columns and 3 items give 4 rows.
		/// </summary>
		private static Table CreateTableTemplateItem(TemplateItem tableTemplate, IModelProcessor modelProcessor, object model)
		{
			var table = new Table();
			table.Margin = tableTemplate.Margin;
			table.Padding = tableTemplate.Padding;
			if (!string.IsNullOrWhiteSpace(tableTemplate.FontFamily)) table.FontFamily = new Typeface(tableTemplate.FontFamily).FontFamily;
			if (tableTemplate.Size > 0) table.FontSize = tableTemplate.Size;
			SetControlFontStyle(tableTemplate.FontStyle, table);
			SetControlFontWeight(tableTemplate.FontWeight, table);
			//使用行数据
			if (tableTemplate.TableRows != null)
			{
				var rowGroup = new TableRowGroup();
				foreach (var rowItems in tableTemplate.TableRows)
				{
					var row = new TableRow();

					foreach (var item in rowItems)
					{
						var block = CreateBlock(item, modelProcessor, model);
						var tableCell = new TableCell();
						// A column span of 0 or less leaves the default span of one column.
						if (item.InTableColumnSpan > 0)
							tableCell.ColumnSpan = item.InTableColumnSpan;
						tableCell.Blocks.Add(block);
						row.Cells.Add(tableCell);
					}

					rowGroup.Rows.Add(row);
				}

				table.RowGroups.Add(rowGroup);
			}
			else //使用绑定属性子集作为行数据
			{

				var rowGroup = new TableRowGroup();
				var headerRow = new TableRow();
				var items = modelProcessor.GetItems(tableTemplate.BindingData, model);
				foreach (var columnItem in tableTemplate.Children)
				{
					var tableCell = new TableCell();
					var templateItem = columnItem.Children.FirstOrDefault();
					if (templateItem != null)
					{
						var block = CreateBlock(templateItem, modelProcessor, model);
						tableCell.Blocks.Add(block);
					}

					if (columnItem.InTableColumnSpan > 0)
						tableCell.ColumnSpan = columnItem.InTableColumnSpan;
					headerRow.Cells.Add(tableCell);
				}
				rowGroup.Rows.Add(headerRow);
				foreach (var item in items)
				{
					var row = new TableRow();
					foreach (var columnItem in tableTemplate.Children)
					{
						// Here the column item itself is rendered with the row item as its data
						// context, while its first child only serves as the header.
						var block = CreateBlock(columnItem, modelProcessor, item);
						var tableCell = new TableCell();
						if (columnItem.InTableColumnSpan > 0)
							tableCell.ColumnSpan = columnItem.InTableColumnSpan;
						tableCell.Blocks.Add(block);
						row.Cells.Add(tableCell);
					}

					rowGroup.Rows.Add(row);
				}

				table.RowGroups.Add(rowGroup);
			}

			return table;
		}

		/// <summary>
		/// Repeats the whole child list once per bound item, in item-major order. For example, 2
		/// items and 3 children add 6 blocks: the three children for the first item, then the three
		/// for the second.
		/// </summary>
		private static Section CreateMutliFormTemplateItem(TemplateItem mutliFormTemplate, IModelProcessor modelProcessor, object model)
		{
			var section = new Section();
			section.Margin = mutliFormTemplate.Margin;
			section.Padding = mutliFormTemplate.Padding;
			if (!string.IsNullOrWhiteSpace(mutliFormTemplate.FontFamily)) section.FontFamily = new Typeface(mutliFormTemplate.FontFamily).FontFamily;
			if (mutliFormTemplate.Size > 0) section.FontSize = mutliFormTemplate.Size;
			SetControlFontStyle(mutliFormTemplate.FontStyle, section);
			SetControlFontWeight(mutliFormTemplate.FontWeight, section);
			var items = modelProcessor.GetItems(mutliFormTemplate.BindingData, model);
			foreach (var item in items)
			{
				foreach (var childItem in mutliFormTemplate.Children)
				{
					var childBlock = CreateBlock(childItem, modelProcessor, item);
					section.Blocks.Add(childBlock);
				}
			}
			return section;
		}

		/// <summary>
		/// The rule is drawn as a black Grid whose Size sets its thickness and whose Width sets its
		/// length, with 4 units of space above and below.
		/// </summary>
		private static Section CreateLineTemplateItem(TemplateItem lineTemplate)
		{
			var section = new Section();
			var paragraph = new Paragraph();
			var line = new Grid
			{
				Background = System.Windows.Media.Brushes.Black,
				Height = lineTemplate.Size,
				Width = lineTemplate.Width,
				Margin = new Thickness(0, 4, 0, 4),
			};
			paragraph.Inlines.Add(line);
			section.Blocks.Add(paragraph);
			return section;
		}

		/// <summary>
		/// Returns null when no image data is stored, and the caller then leaves the paragraph
		/// empty. The image is always shown at 145 by 145 regardless of the template.
		/// </summary>
		public static Inline CreateImageTemplateItem(TemplateItem imageTemplate)
		{
			if (string.IsNullOrEmpty(Base64String))
				return null;

			var img = new System.Windows.Controls.Image();
			img.Width = 145;
			img.Height = 145;
			byte[] bytes = Convert.FromBase64String(Base64String);
			MemoryStream imageStream = new MemoryStream(bytes);

			Bitmap bit = new Bitmap(imageStream);
			Bitmap bitNew = new Bitmap(bit.Width, bit.Height);
			// Each pixel is copied with Color.FromArgb(r, g, b), which sets alpha to 255.
			// Transparent areas therefore become opaque in their stored RGB color.
			for (int i = 0; i < bit.Width; i++)
			{
				for (int j = 0; j < bit.Height; j++)
				{
					System.Drawing.Color c = bit.GetPixel(i, j);
					System.Drawing.Color c2 = System.Drawing.Color.FromArgb(c.R, c.G, c.B);
					bitNew.SetPixel(i, j, c2);
				}
			}
			MemoryStream streamOut = new MemoryStream();
			bitNew.Save(streamOut, System.Drawing.Imaging.ImageFormat.Bmp);
			BitmapImage bitmapOdat = new BitmapImage();
			bitmapOdat.BeginInit();
			bitmapOdat.StreamSource = new MemoryStream(streamOut.ToArray());
			bitmapOdat.EndInit();
			img.Source = bitmapOdat;

			var inlineUiContainer = new InlineUIContainer(img);
			return inlineUiContainer;
		}

		/// <summary>
		/// Encodes the bound value as a Code 128 barcode with no text label, on a white background
		/// with black bars. The barcode height is taken from the template item's Width.
		/// </summary>
		public static Inline CreateLabelTemplateItem(TemplateItem labelTemplate, IModelProcessor modelProcessor, object model)
		{
			
			string s = modelProcessor.GetBindingValue(labelTemplate.BindingData, model);
			System.Drawing.Image image = null;
			BarcodeLib.Barcode barcode = new BarcodeLib.Barcode();
			barcode.BackColor = System.Drawing.Color.White;
			barcode.ForeColor = System.Drawing.Color.Black;
			barcode.IncludeLabel = false;

			barcode.Alignment = BarcodeLib.AlignmentPositions.CENTER;
			barcode.LabelPosition = BarcodeLib.LabelPositions.BOTTOMCENTER;
			barcode.ImageFormat = System.Drawing.Imaging.ImageFormat.Bmp;
			barcode.LabelFont = new Font("verdana", 18);
			barcode.Height = int.Parse(labelTemplate.Width.ToString());

			image = barcode.Encode(BarcodeLib.TYPE.CODE128, s);

			MemoryStream ms = new MemoryStream();
			image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
			var img2 = new System.Windows.Controls.Image();

			// Conversion goes through BitmapToImageSource, so the WPF image does not depend on any
			// stream that stays open.
			img2.Source = BitmapToImageSource(new Bitmap(image));
			var inlineUiContainer = new InlineUIContainer(img2);
			return inlineUiContainer;
		}

		/// <summary>
		/// 创建文档对象
		/// </summary>
		/// <param name="tpl"></param>
		/// <returns></returns>
		private static FlowDocument CreateDoc(Template tpl)
		{
			if (tpl.Items == null || tpl.Items.Count == 0) return null;
			var doc = new FlowDocument();
			if (!string.IsNullOrWhiteSpace(tpl.FontFamily)) doc.FontFamily = new Typeface(tpl.FontFamily).FontFamily;
			if (tpl.FontSize > 0) doc.FontSize = tpl.FontSize;
			doc.PagePadding = tpl.Padding;
			if (tpl.LineHeight > 0) doc.LineHeight = tpl.LineHeight;
			SetControlFontStyle(tpl.FontStyle, doc);
			SetControlFontWeight(tpl.FontWeight, doc);
			return doc;
		}

		/// <summary>
		/// Position is reset so the decoder reads from the start of the stream. CacheOption OnLoad
		/// makes EndInit decode at once, before the using block disposes the memory stream.
		/// </summary>
		private static BitmapImage BitmapToImageSource(Bitmap bitmap)
		{
			using (MemoryStream memory = new MemoryStream())
			{
				bitmap.Save(memory, System.Drawing.Imaging.ImageFormat.Bmp);
				memory.Position = 0;
				BitmapImage bitmapimage = new BitmapImage();
				bitmapimage.BeginInit();
				bitmapimage.StreamSource = memory;
				bitmapimage.CacheOption = BitmapCacheOption.OnLoad;
				bitmapimage.EndInit();
				return bitmapimage;
			}
		}

		/// <summary>
		/// A Figure is an Inline, so it needs a Paragraph as its host. Anchoring it at PageCenter
		/// centers the wrapped block horizontally on the page.
		/// </summary>
		private static Paragraph CreateIncludeBlock(Block block)
		{
			var paragraph = new Paragraph();
			var figure = new Figure
			{
				HorizontalAnchor = FigureHorizontalAnchor.PageCenter
			};
			figure.Blocks.Add(block);
			paragraph.Inlines.Add(figure);
			return paragraph;
		}

		/// <summary>
		/// Each bound item becomes one paragraph, and each child template adds a TextBlock to it
		/// side by side. All rows sit in a single page-centered Figure inside the returned Section.
		/// </summary>
		private static Section CreateDatagridTemplateItem(TemplateItem template, IModelProcessor modelProcessor, object model)
		{
			var section = new Section();
			section.Margin = template.Margin;
			section.Padding = template.Padding;
			if (!string.IsNullOrWhiteSpace(template.FontFamily)) section.FontFamily = new Typeface(template.FontFamily).FontFamily;
			if (template.Size > 0) section.FontSize = template.Size;
			SetControlFontStyle(template.FontStyle, section);
			SetControlFontWeight(template.FontWeight, section);
			var items = modelProcessor.GetItems(template.BindingData, model);
			var figure = new Figure()
			{
				HorizontalAnchor = FigureHorizontalAnchor.PageCenter
			};
			foreach (var m in items)
			{
				var parRow = new Paragraph();
				foreach (var item in template.Children)
				{
					var rowLine = CreateDatagridRow(item, modelProcessor, m);
					parRow.Inlines.Add(rowLine);
				}
				figure.Blocks.Add(parRow);
			}
			var par = new Paragraph();
			par.Inlines.Add(figure);
			section.Blocks.Add(par);
			return section;
		}

		private static Block CreateTxtTemplateItem(TemplateItem template, IModelProcessor modelProcessor, object model)
		{
			var paragraph = new Paragraph();
			var inline1 = CreateTextTemplateItem(template, modelProcessor, model);
			if (inline1 != null)
			{
				paragraph.Inlines.Add(inline1);
			}
			paragraph.TextAlignment = template.TextAlignment;
			return CreateIncludeBlock(paragraph);
		}

		/// <summary>
		/// Unlike CreateTextTemplateItem, this neither looks at Children nor wraps the result, so
		/// it only renders the item's own bound value.
		/// </summary>
		private static TextBlock CreateDatagridRow(TemplateItem itemTpl, IModelProcessor modelProcessor, object model)
		{
			string s = modelProcessor.GetBindingValue(itemTpl.BindingData, model);
			var textBlock = new TextBlock { Text = s };
			if (!string.IsNullOrWhiteSpace(itemTpl.FontFamily)) textBlock.FontFamily = new Typeface(itemTpl.FontFamily).FontFamily;
			if (itemTpl.Size > 0) textBlock.FontSize = itemTpl.Size;
			textBlock.TextWrapping = TextWrapping.WrapWithOverflow;
			textBlock.Padding = itemTpl.Padding;
			textBlock.Margin = itemTpl.Margin;
			if (itemTpl.Width > 0) textBlock.Width = itemTpl.Width;
			SetControlFontStyle(itemTpl.FontStyle, textBlock);
			SetControlFontWeight(itemTpl.FontWeight, textBlock);
			return textBlock;
		}
		#endregion 创建文档元素

		/// <summary>
		/// Serializes the document as XAML to a fixed file, replacing any file already at that
		/// path.
		/// </summary>
		public static void SaveDoc(FlowDocument doc)
		{
			FileStream fs = new FileStream(@"d:\flowDoc3.xaml", FileMode.Create, FileAccess.ReadWrite);
			XamlWriter.Save(doc, fs);
			fs.Close();
		}

	}
}
