using System.Collections.Generic;
using System.Windows;
using System.Xml.Serialization;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 打印模板项
    /// One element of a print template. Simple settings are attributes; Margin and Padding are
    /// child elements (&lt;Margin&gt;&lt;Top&gt;5&lt;/Top&gt;&lt;/Margin&gt;); sub-items are nested TemplateItem
    /// elements; explicit table rows go in &lt;TableRows&gt;&lt;TableRow&gt;&lt;TemplateItem/&gt;...&lt;/TableRow&gt;&lt;/TableRows&gt;.
    /// </summary>
    public class TemplateItem
    {
        /// <summary>
        /// What the item prints, as the number written in the file (see TemplateItemType).
        /// </summary>
        [XmlAttribute]
        public TemplateItemType ItemType { get; set; }

        /// <summary>
        /// The text to print, with ##name## or ##name:format## fields filled from the model; for
        /// tables and repeated forms, the ##name## of the list to repeat over.
        /// </summary>
        [XmlAttribute]
        public string BindingData { get; set; }

        /// <summary>
        /// "True", "False" or empty (shown). Kept as text because SaveOrderTemplate writes it
        /// into the file as text.
        /// </summary>
        [XmlAttribute]
        public string IsShow { get; set; }

        /// <summary>
        /// Font size; for a line item, its thickness. Used only when greater than 0.
        /// </summary>
        [XmlAttribute]
        public double Size { get; set; }

        /// <summary>
        /// Fixed width, used when greater than 0; for a line item its length, for a barcode
        /// label the bar height (a whole number there).
        /// </summary>
        [XmlAttribute]
        public double Width { get; set; }

        [XmlAttribute]
        public string FontFamily { get; set; }

        /// <summary>
        /// A FontStyles name: Normal, Italic or Oblique.
        /// </summary>
        [XmlAttribute]
        public string FontStyle { get; set; }

        /// <summary>
        /// A FontWeights name, such as Bold.
        /// </summary>
        [XmlAttribute]
        public string FontWeight { get; set; }

        /// <summary>
        /// Left, Right, Center or Justify.
        /// </summary>
        [XmlAttribute]
        public TextAlignment TextAlignment { get; set; }

        /// <summary>
        /// Columns the cell spans inside a table; used when greater than 0.
        /// </summary>
        [XmlAttribute]
        public int InTableColumnSpan { get; set; }

        public Thickness Margin { get; set; }

        public Thickness Padding { get; set; }

        /// <summary>
        /// Sub-items: the pieces of a text line, the columns of a table (each column's first
        /// child is its header), or the blocks of a repeated form. Never null.
        /// </summary>
        [XmlElement("TemplateItem")]
        public List<TemplateItem> Children { get; set; } = new List<TemplateItem>();

        /// <summary>
        /// Explicit table rows, each a list of cells bound to the whole model. Null (element
        /// left out) makes a table take its rows from BindingData and Children instead.
        /// </summary>
        [XmlArray("TableRows")]
        [XmlArrayItem("TableRow", NestingLevel = 0)]
        [XmlArrayItem("TemplateItem", NestingLevel = 1)]
        public List<List<TemplateItem>> TableRows { get; set; }
    }
}
