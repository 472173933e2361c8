using System.Xml;

namespace BRAVOLIA.Common
{
    /// <summary>
    /// XML读取类
    /// </summary>
    public class XmlHelper
    {
        /// <summary>
        /// 读取节点的属性值；属性名为空时读取节点文本。文件、节点或属性不存在时返回空字符串
        /// </summary>
        /// <param name="path">XML文件物理路径</param>
        /// <param name="node">节点XPath，如 /Property/Site</param>
        /// <param name="attribute">属性名</param>
        public static string Read(string path, string node, string attribute)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // The file is read again on every call.
                doc.Load(path);
                // node is an XPath expression, and only the first match is used.
                XmlNode xn = doc.SelectSingleNode(node);
                if (xn == null)
                    return "";
                if (string.IsNullOrEmpty(attribute))
                    return xn.InnerText;
                XmlAttribute xa = xn.Attributes[attribute];
                return xa == null ? "" : xa.Value;
            }
            catch (System.Exception ex)
            {
                // A missing file or a bad XPath is logged and returns "", the same as a missing
                // node, so callers cannot tell them apart.
                SaveErrorLog.SaveLog("XmlHelper.Read[" + path + "]" + ex.Message);
                return "";
            }
        }
    }
}
