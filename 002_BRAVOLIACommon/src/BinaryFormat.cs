/*
 * Converts a DataSet to UTF-8 XML bytes with the schema included, and converts such bytes back.
 * CookieHelper uses this pair to keep a DataSet in a cookie. Writing with WriteSchema and reading
 * with ReadSchema lets the tables and column types be rebuilt from the bytes alone.
 */
using System.Text;
using System.IO;
using System.Data;
using System.Xml;

namespace BRAVOLIA.Common
{
    internal class BinaryFormat
    {
        /// <summary>
        /// 将dataset序列化成二进制
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static byte[] GetBinaryFormatDataSet(DataSet ds)
        {
            MemoryStream buffer = new MemoryStream();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = new UTF8Encoding(false);
            // The writer is disposed before ToArray so that all buffered XML is flushed into the
            // stream. UTF8Encoding(false) leaves out the byte-order mark.
            using (XmlWriter writer = XmlWriter.Create(buffer, settings))
            {
                ds.WriteXml(writer, XmlWriteMode.WriteSchema);
            }
            byte[] bdata = buffer.ToArray();
            buffer.Close();
            buffer.Dispose();
            return bdata;
        }

        /// <summary>
        /// 将二进制转换成dataset对象
        /// </summary>
        /// <param name="binaryData"></param>
        /// <returns></returns>
        public static DataSet RetrieveDataSet(byte[] binaryData)
        {
            MemoryStream buffer = new MemoryStream(binaryData);
            buffer.Seek(0, SeekOrigin.Begin);
            XmlReaderSettings settings = new XmlReaderSettings();
            // DTDs are refused and no resolver is set, so the reader loads no external entities or
            // documents.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            DataSet GetDataSet = new DataSet();
            using (XmlReader reader = XmlReader.Create(buffer, settings))
            {
                GetDataSet.ReadXml(reader, XmlReadMode.ReadSchema);
            }
            return GetDataSet;
        }


    }
}
