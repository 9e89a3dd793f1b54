/*
 * Helpers for strings and files holding XML. XmlSerializer converts between objects and XML text,
 * DataSet reads XML into a table, and XmlDocument pulls out a node's inner XML or writes text to
 * disk. LoadFileToModel reads a file through XmlDocument and passes its InnerXml to XmlToModel.
 * That method and SaveXml turn any exception into null or false, while the other methods let
 * exceptions reach the caller.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Raldalin.RetailPos.Common.Xml
{
    /// <summary>
    /// 【XML工具类】
    /// </summary>
    public static class XmlHelper
    {
        /// <summary>
        /// 将Xml转换为对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static T XmlToModel<T>(this string xml)
        {
            StringReader sr = new StringReader(xml);
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            // Throws InvalidOperationException when the text does not match the serialized shape
            // of T.
            return (T)serializer.Deserialize(sr);
        }

        /// <summary>
        /// 将对象转换为Xml
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string ModelToXml<T>(this T model)
        {
            MemoryStream stream = new MemoryStream();
            XmlSerializer ser = new XmlSerializer(typeof(T));
            ser.Serialize(stream, model);
            // Serialize leaves the stream position at the end, so without this rewind ReadToEnd
            // would return an empty string.
            stream.Position = 0;
            StreamReader sr = new StreamReader(stream);
            return sr.ReadToEnd();
        }

        /// <summary>
        /// 将xml转换为DataTable
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static DataTable XmlToTable(this string xml)
        {
            StringReader sr = new StringReader(xml);
            DataSet ds = new DataSet();
            ds.ReadXml(sr);
            // Only the first table is returned. ReadXml builds one table per repeating element
            // name, so nested content produces extra tables that this method ignores.
            return ds.Tables[0];
        }

        /// <summary>
        /// 解析XML
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="stringRoot"></param>
        /// <returns></returns>
        public static string XmlAnalysis(this string xml, string stringRoot)
        {
            var xdoc = new XmlDocument();
            xdoc.LoadXml(xml);
            // stringRoot is an XPath evaluated relative to the root element. If nothing matches,
            // result is null and the next line throws NullReferenceException.
            var result = xdoc.DocumentElement.SelectSingleNode(stringRoot);
            return result.InnerXml.Trim();
        }

        /// <summary>
        /// 加载XML文件并转为类型数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static T LoadFileToModel<T>(string filename) where T : class,new()
        {
            try
            {
                XmlDocument xml= new XmlDocument();
                xml.Load(filename);
                return xml.InnerXml.XmlToModel<T>();
            }
            catch (Exception)
            {
                // T is constrained to class, so default(T) is null, and callers must test for null
                // to detect a missing or unreadable file.
                return default(T);
            }
        }

        /// <summary>
        /// 保存XML文件
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool SaveXml(string xml, string path)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlDeclaration node = doc.CreateXmlDeclaration("1.0", "utf-8", "yes");
                doc.AppendChild(node);
                doc.LoadXml(xml);
                // Save overwrites any existing file at path. A failure in parsing or writing
                // returns false instead of throwing.
                doc.Save(path);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
