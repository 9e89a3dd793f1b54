/*
 * Lists template item kinds. Each XmlEnum attribute makes XML serialization read and write the
 * value as its number in text, such as "3" for Table.
 */
using System.Xml.Serialization;

namespace Raldalin.RetailPos.Interface {
  public enum TemplateItemType {
    [XmlEnum("1")]
    Line = 1,
    [XmlEnum("2")]
    Text = 2,
    [XmlEnum("3")]
    Table = 3,
    [XmlEnum("4")]
    MutliForm = 4,
    [XmlEnum("5")]
    Image = 5,
    [XmlEnum("6")]
    Label=6,
    [XmlEnum("7")]
    Section=7,
    [XmlEnum("8")]
    Datagrid=8,
    [XmlEnum("9")]
    Splitline=9,
    [XmlEnum("10")]
    Txt=10,
    [XmlEnum("11")]
    Datatable=11,
  }
}
