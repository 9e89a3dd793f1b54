/*
 * Builds WPF FlowDocuments for printed order labels, either by loading a XAML template file and
 * handing it to a renderer, or by walking a Template tree of TemplateItems. CreateDocument stores
 * the base64 image data, turns each visible top-level item into a Block through CreateBlock, and
 * adds them all to one Section inside a document styled by CreateDoc. CreateBlock dispatches on
 * item type; table and multi-form builders call back into CreateBlock for their children, so the
 * tree is rendered recursively. Data comes from IModelProcessor: GetItems yields collections to
 * repeat over, and GetBindingValue yields the text for leaf items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Raldalin.RetailPos.Interface;

using System.IO;

using System.Drawing.Imaging;

namespace Raldalin.RetailPos.Interface
{
    public class LabelLineProcessor : IFlowDocumentProcessor
    {
        /// <summary>
        /// Shared state between CreateDocument and CreateImageTemplateItem: CreateDocument
        /// overwrites it on every call, so a direct call to CreateImageTemplateItem renders
        /// whatever the last CreateDocument call stored.
        /// </summary>
        public string Base64String = "";

        /// <summary>
        /// 加载整单打印的富文本模板并填入数据
        /// </summary>
        public FlowDocument LoadDocumentAndRender(string templateFile, object model, OrderDocumentRenderer renderer)
        {
            FlowDocument doc;
            // The stream is closed before Render runs, so the renderer works only on the
            // already-parsed document, never on the file.
            using (FileStream stream = File.OpenRead(templateFile))
            {
                doc = (FlowDocument)System.Windows.Markup.XamlReader.Load(stream);
            }
            renderer.Render(doc, model);
            return doc;
        }

        /// <summary>
        /// The image data must be stored before any block is built, because image items read the
        /// field rather than a parameter.
        /// </summary>
        public FlowDocument CreateDocument(IModelProcessor modelProcessor, Template tpl, object model, string base64string = "")
        {
            Base64String = base64string;

            Section section = new Section();

            foreach (TemplateItem itemTemplate in tpl.Items)
            {
                // An empty IsShow means shown; otherwise Convert.ToBoolean accepts only
                // "True"/"False" in any case and throws FormatException for other text.
                if (string.IsNullOrEmpty(itemTemplate.IsShow) || Convert.ToBoolean(itemTemplate.IsShow))
                {
                    // Image items are dropped entirely when there is no image data, rather than
                    // leaving an empty paragraph with its 10-unit top margin.
                    if (itemTemplate.ItemType == TemplateItemType.Image && string.IsNullOrEmpty(Base64String))
                        continue;

                    var block = CreateBlock(itemTemplate, modelProcessor, model);
                    section.Blocks.Add(block);
                }
            }

            // The document is created after the blocks, but its font settings still apply to them
            // because FlowDocument properties are inherited by child elements that do not set
            // their own.
            var flowDoc = CreateDoc(tpl);
            flowDoc.Blocks.Add(section);

            return flowDoc;
        }

        /// <summary>
        /// Central dispatcher used both at top level and recursively by the table and multi-form
        /// builders, each time with the data context that applies at that depth; item types not
        /// listed here yield null.
        /// </summary>
        private Block CreateBlock(TemplateItem itemTemplate, IModelProcessor modelProcessor, object model)
        {
            switch (itemTemplate.ItemType)
            {
                case TemplateItemType.Text:
                    Paragraph p = new Paragraph();

                    var inline = CreateTextTemplateItem(itemTemplate, modelProcessor, model);
                    if (inline != null)
                    {
                        p.Inlines.Add(inline);
                    }

                    // Alignment is set on the paragraph, not the inner TextBlock, so it positions
                    // the whole inline container within the line.
                    p.TextAlignment = itemTemplate.TextAlignment;
                    return p;
                case TemplateItemType.Table:
                    return CreateTableTemplateItem(itemTemplate, modelProcessor, model);
                case TemplateItemType.MutliForm:
                    return CreateMutliFormTemplateItem(itemTemplate, modelProcessor, model);
                case TemplateItemType.Line:
                    return CreateLineTemplateItem(itemTemplate);

                case TemplateItemType.Image:

                    Paragraph imageParagraph = new Paragraph();

                    var imageInline = CreateImageTemplateItem(itemTemplate);
                    if (imageInline != null) imageParagraph.Inlines.Add(imageInline);

                    imageParagraph.Margin = new Thickness(0, 10, 0, 0);

                    return imageParagraph;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Font family, size and line height are applied only when given (non-blank or positive),
        /// leaving WPF defaults otherwise; PagePadding is always taken from the template.
        /// </summary>
        private FlowDocument CreateDoc(Template tpl)
        {
            if (tpl.Items == null || tpl.Items.Count == 0)
                return null;

            FlowDocument flowDoc = new FlowDocument();

            if (!string.IsNullOrWhiteSpace(tpl.FontFamily))
                flowDoc.FontFamily = new Typeface(tpl.FontFamily).FontFamily;

            if (tpl.FontSize > 0)
                flowDoc.FontSize = tpl.FontSize;

            flowDoc.PagePadding = tpl.Padding;

            if (tpl.LineHeight > 0)
                flowDoc.LineHeight = tpl.LineHeight;

            SetControlFontStyle(tpl.FontStyle, flowDoc);
            SetControlFontWeight(tpl.FontWeight, flowDoc);

            return flowDoc;
        }

        /// <summary>
        /// Displays the stored base64 image at a fixed 120 by 120 size regardless of its pixel
        /// dimensions.
        /// </summary>
        public Inline CreateImageTemplateItem(TemplateItem imageTemplate)
        {
            if (string.IsNullOrEmpty(Base64String))
                return null;

            System.Windows.Controls.Image image = new System.Windows.Controls.Image();

            image.Width = 120;
            image.Height = 120;

            // Throws FormatException if the stored text is not valid base64.
            byte[] logoBytes = Convert.FromBase64String(Base64String);
            MemoryStream ms = new MemoryStream(logoBytes);
            System.Drawing.Bitmap bmpLogoBitmap = new System.Drawing.Bitmap(ms);
            System.Drawing.Bitmap bmpLogoBitmap2 = new System.Drawing.Bitmap(bmpLogoBitmap.Width, bmpLogoBitmap.Height);

            // Copies every pixel into a new bitmap; FromArgb with three arguments sets alpha to
            // 255, so the copy is fully opaque.
            for (int x = 0; x < bmpLogoBitmap.Width; x++)
            {
                for (int y = 0; y < bmpLogoBitmap.Height; y++)
                {
                    System.Drawing.Color c = bmpLogoBitmap.GetPixel(x, y);
                    System.Drawing.Color tmp = System.Drawing.Color.FromArgb(c.R, c.G, c.B);
                    bmpLogoBitmap2.SetPixel(x, y, tmp);
                }
            }

            // Re-encoding as BMP gives WPF a stream it can decode; the BitmapImage gets its own
            // MemoryStream over a byte copy instead of the written one, whose position is at its
            // end.
            MemoryStream ms2 = new MemoryStream();
            bmpLogoBitmap2.Save(ms2, ImageFormat.Bmp);

            System.Windows.Media.Imaging.BitmapImage bi = new System.Windows.Media.Imaging.BitmapImage();
            bi.BeginInit();
            bi.StreamSource = new MemoryStream(ms2.ToArray());
            bi.EndInit();

            image.Source = bi;
            InlineUIContainer container = new InlineUIContainer(image);

            return container;
        }

        private Section CreateLineTemplateItem(TemplateItem lineTemplate)
        {
            Section section = new Section();

            section.BorderBrush = Brushes.Black;

            // An empty section whose only visible part is a black bottom border Size units thick,
            // drawn as a horizontal rule.
            section.BorderThickness = new Thickness(0, 0, 0, lineTemplate.Size);

            return section;
        }

        /// <summary>
        /// Repeats the child templates once per data item: for 2 items and 3 children the section
        /// holds 6 blocks, all children of item 1 followed by all children of item 2, each bound to
        /// its own item.
        /// </summary>
        private Section CreateMutliFormTemplateItem(TemplateItem mutliFormTemplate, IModelProcessor modelProcessor, object model)
        {
            Section section = new Section();
            section.Margin = mutliFormTemplate.Margin;
            section.Padding = mutliFormTemplate.Padding;

            if (!string.IsNullOrWhiteSpace(mutliFormTemplate.FontFamily))
                section.FontFamily = new Typeface(mutliFormTemplate.FontFamily).FontFamily;

            if (mutliFormTemplate.Size > 0)
                section.FontSize = mutliFormTemplate.Size;

            SetControlFontStyle(mutliFormTemplate.FontStyle, section);
            SetControlFontWeight(mutliFormTemplate.FontWeight, section);

            // The item becomes the data context for the children, so their bindings are resolved
            // relative to it, not to the outer model.
            IEnumerable items = modelProcessor.GetItems(mutliFormTemplate.BindingData, model);

            foreach (var item in items)
            {
                foreach (var childrenTmpl in mutliFormTemplate.Children)
                {
                    var block = CreateBlock(childrenTmpl, modelProcessor, item);
                    section.Blocks.Add(block);
                }
            }

            return section;
        }

        /// <summary>
        /// Builds a table in one of two modes: a fixed grid when TableRows is set, or a header row
        /// plus one row per bound item otherwise.
        /// </summary>
        private Table CreateTableTemplateItem(TemplateItem tableTemplate, IModelProcessor modelProcessor, object model)
        {
            Table table = new Table();
            table.Margin = tableTemplate.Margin;
            table.Padding = tableTemplate.Padding;

            if (!string.IsNullOrWhiteSpace(tableTemplate.FontFamily))
                table.FontFamily = new Typeface(tableTemplate.FontFamily).FontFamily;

            if (tableTemplate.Size > 0)
                table.FontSize = tableTemplate.Size;

            SetControlFontStyle(tableTemplate.FontStyle, table);
            SetControlFontWeight(tableTemplate.FontWeight, table);


            // Fixed mode: each inner list is one row, and every cell is bound to the same outer
            // model.
            if (tableTemplate.TableRows != null)
            {
                TableRowGroup rowGroup = new TableRowGroup();

                foreach (var rowTemplate in tableTemplate.TableRows)
                {
                    TableRow tableRow = new TableRow();

                    foreach (var tableTemplateItem in rowTemplate)
                    {
                        var block = CreateBlock(tableTemplateItem, modelProcessor, model);
                        TableCell tableCell = new TableCell();

                        // ColumnSpan is set only when positive, so zero or negative keeps the
                        // default span of one.
                        if (tableTemplateItem.InTableColumnSpan > 0)
                            tableCell.ColumnSpan = tableTemplateItem.InTableColumnSpan;

                        tableCell.Blocks.Add(block);
                        tableRow.Cells.Add(tableCell);
                    }

                    rowGroup.Rows.Add(tableRow);
                }

                table.RowGroups.Add(rowGroup);
            }
            else
            {
                // Data mode: each child template is a column; with 2 columns and 3 items the table
                // has 4 rows (1 header, 3 data), each with 2 cells.
                TableRowGroup rowGroup = new TableRowGroup();

                //第一行 表头行
                TableRow tableRowTitle = new TableRow();

                IEnumerable items = modelProcessor.GetItems(tableTemplate.BindingData, model);

                foreach (var childrenTmpl in tableTemplate.Children)
                {
                    TableCell tableCell = new TableCell();

                    // The header cell comes from the column's first child, rendered against the
                    // outer model; a column with no children gets an empty header cell.
                    TemplateItem tableTitleTplItem = childrenTmpl.Children.FirstOrDefault();

                    if (tableTitleTplItem != null)
                    {
                        var block = CreateBlock(tableTitleTplItem, modelProcessor, model);
                        tableCell.Blocks.Add(block);
                    }

                    if (childrenTmpl.InTableColumnSpan > 0)
                        tableCell.ColumnSpan = childrenTmpl.InTableColumnSpan;

                    tableRowTitle.Cells.Add(tableCell);
                }

                rowGroup.Rows.Add(tableRowTitle);

                //其他数据行
                foreach (var item in items)
                {
                    // Each data row renders every column template against the current item, so
                    // column bindings are relative to a single item.
                    TableRow tableRow = new TableRow();

                    foreach (var childrenTmpl in tableTemplate.Children)
                    {
                        var block = CreateBlock(childrenTmpl, modelProcessor, item);
                        TableCell tableCell = new TableCell();

                        if (childrenTmpl.InTableColumnSpan > 0)
                            tableCell.ColumnSpan = childrenTmpl.InTableColumnSpan;

                        tableCell.Blocks.Add(block);
                        tableRow.Cells.Add(tableCell);
                    }

                    rowGroup.Rows.Add(tableRow);
                }

                table.RowGroups.Add(rowGroup);
            }

            return table;
        }

        /// <summary>
        /// Each level wraps its content in a TextBlock inside an InlineUIContainer, so nested
        /// children become nested containers each carrying its own font, padding, margin and width.
        /// </summary>
        private Inline CreateTextTemplateItem(TemplateItem itemTpl, IModelProcessor modelProcessor, object currentDataContext)
        {
            TextBlock txtBlock = new TextBlock();

            // A template with children is treated as a container only; its own binding is ignored,
            // and every child is rendered as text whatever its ItemType.
            if (itemTpl.Children != null && itemTpl.Children.Any())
            {
                foreach (var textTpl in itemTpl.Children)
                {
                    // Children follow the same IsShow rule as top-level items.
                    if (string.IsNullOrEmpty(textTpl.IsShow) || Convert.ToBoolean(textTpl.IsShow))
                        txtBlock.Inlines.Add(CreateTextTemplateItem(textTpl, modelProcessor, currentDataContext));
                }
            }
            else
            {
                // Only leaf items read data, using the current data context, which is the
                // collection item when inside a table or multi-form.
                string bindValue = modelProcessor.GetBindingValue(itemTpl.BindingData, currentDataContext);
                Run txtRun = new Run(bindValue);
                txtBlock.Inlines.Add(txtRun);
            }

            if (!string.IsNullOrWhiteSpace(itemTpl.FontFamily))
                txtBlock.FontFamily = new Typeface(itemTpl.FontFamily).FontFamily;

            if (itemTpl.Size > 0)
                txtBlock.FontSize = itemTpl.Size;

            // WrapWithOverflow breaks only at word boundaries, so a single word wider than Width
            // spills past it instead of being split.
            txtBlock.TextWrapping = TextWrapping.WrapWithOverflow;
            txtBlock.Padding = itemTpl.Padding;
            txtBlock.Margin = itemTpl.Margin;

            if (itemTpl.Width > 0)
                txtBlock.Width = itemTpl.Width;

            SetControlFontStyle(itemTpl.FontStyle, txtBlock);
            SetControlFontWeight(itemTpl.FontWeight, txtBlock);

            InlineUIContainer container = new InlineUIContainer(txtBlock);

            return container;
        }

        /// <summary>
        /// The target is dynamic so one method serves FlowDocument, Section, Table and TextBlock;
        /// the property is resolved at runtime, and a null or unmatched style name leaves the
        /// existing style unchanged.
        /// </summary>
        private void SetControlFontStyle(string fontStyle, dynamic ctrl)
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
        /// Maps a weight name to the matching FontWeights value; matching is case-sensitive, and a
        /// null or unknown name leaves the inherited weight in place.
        /// </summary>
        private void SetControlFontWeight(string fontWeight, dynamic ctrl)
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
    }
}
