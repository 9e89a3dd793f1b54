using System.Collections.Generic;
using System.Windows;
using System.Xml.Serialization;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 打印模板
    /// A receipt template, read with XmlSerializer from an XML file in the Settings folder (for
    /// example OrderTemplate.xml). The document-wide settings are attributes of the root, the
    /// page padding is a child element, and the items follow as TemplateItem children, which
    /// PrinterSettingsService.SaveOrderTemplate edits in place by their BindingData:
    /// <code>
    /// &lt;Template FontFamily="SimSun" FontSize="12" LineHeight="16"&gt;
    ///   &lt;Padding&gt;&lt;Left&gt;5&lt;/Left&gt;&lt;Top&gt;5&lt;/Top&gt;&lt;Right&gt;5&lt;/Right&gt;&lt;Bottom&gt;5&lt;/Bottom&gt;&lt;/Padding&gt;
    ///   &lt;TemplateItem ItemType="2" BindingData="##门店##" Size="16" TextAlignment="Center" /&gt;
    ///   &lt;TemplateItem ItemType="10" BindingData="Cash" IsShow="True"&gt; ... &lt;/TemplateItem&gt;
    /// &lt;/Template&gt;
    /// </code>
    /// </summary>
    [XmlRoot("Template")]
    public class Template
    {
        /// <summary>
        /// Font for the whole document; blank keeps WPF's default.
        /// </summary>
        [XmlAttribute]
        public string FontFamily { get; set; }

        /// <summary>
        /// Used only when greater than 0.
        /// </summary>
        [XmlAttribute]
        public double FontSize { get; set; }

        /// <summary>
        /// Page padding, applied as it is (all zero when the element is left out).
        /// </summary>
        public Thickness Padding { get; set; }

        /// <summary>
        /// Used only when greater than 0.
        /// </summary>
        [XmlAttribute]
        public double LineHeight { get; set; }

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
        /// The items, printed in this order.
        /// </summary>
        [XmlElement("TemplateItem")]
        public List<TemplateItem> Items { get; set; } = new List<TemplateItem>();
    }
}
