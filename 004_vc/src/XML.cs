/*
 * Edits game hardware-settings XML through one loaded XmlDocument. The expected order is: OpenXml
 * loads a file, then a Get...Node method picks a parent element and caches its children in
 * titleNodes. ReadXmlAttribute, SetXmlAttribute or FindXmlAttribute then work on those children by
 * element name, and saveXml writes the document back. The Insert methods append new elements. The
 * udp output entry under motion_platform is saved straight to the DR2 path; a wheel device entry
 * under device_list must be saved by the caller. Most int results are 0 for success and -1 when no
 * document or path is available.
 */
using System;
using System.Windows.Forms;
using System.Xml;


class XML
{
    /// <summary>
    /// xmldoc is null until OpenXml runs. titleNodes is the live child list of the node chosen by
    /// the last Get...Node call, and null before any such call.
    /// </summary>
    private XmlDocument xmldoc;
    private XmlNodeList titleNodes;
    private string filename;

    //新建一个XMLclass
    public XML()
    {
        xmldoc = null;
        titleNodes = null;
    }
    /// <summary>
    ///保存XML文件
    /// </summary>
    public int saveXml(string path)
    {
        // Returns 0 only when path is non-empty and a document is loaded. Exceptions from
        // XmlDocument.Save, such as for a missing folder, reach the caller.
        if (!string.IsNullOrEmpty(path))
        {
            if (null != xmldoc)
            {
                xmldoc.Save(path);
                return 0;
            }
        }
        return -1;
    }

    public int OpenXml(string path)
    {
        // Replaces any loaded document but leaves titleNodes pointing at the old document's nodes
        // until a Get...Node method runs again. Load errors, such as a missing or malformed file,
        // are thrown to the caller.
        if (!string.IsNullOrEmpty(path))
        {
            xmldoc = new XmlDocument();
            xmldoc.Load(path);
            return 0;
        }

        return -1;
    }
    public int GetDR2XMLNode()
    {
        if (null != xmldoc)
        {

            // The path is relative to the document, so the root element must be
            // hardware_settings_config.
            XmlNode node = xmldoc.SelectSingleNode("hardware_settings_config/motion_platform");
            titleNodes = node.ChildNodes;
            return 0;
        }
        else
        {
            titleNodes = null;
            return -1;
        }
    }
    public int InsertDR2XmlNode()
    {
        // Each call appends another udp element, so check for an existing one first, for example
        // with FindXmlAttribute. The result of saving to GetDR2XMLPath is returned, whatever path
        // the document was opened from.
        if (null != xmldoc)
        {


            XmlNode node = xmldoc.SelectSingleNode("hardware_settings_config/motion_platform"); //获取节点

            XmlElement element;
            element = xmldoc.CreateElement("udp");
            element.Attributes.Append(GetXmlAttribute(element, "extradata", "3"));
            element.Attributes.Append(GetXmlAttribute(element, "enabled", "true"));
            element.Attributes.Append(GetXmlAttribute(element, "ip", "127.0.0.1"));
            element.Attributes.Append(GetXmlAttribute(element, "delay", "1"));
            element.Attributes.Append(GetXmlAttribute(element, "port", "10888"));
            node.AppendChild(element);
            return saveXml(GetDR2XMLPath());
        }
        return -1;
    }
    public int SetXmlAttribute(string node, string Attribute, string value)
    {
        int i;
        XmlNode xn;
        // Sets the attribute on every child with the given element name, not just the first.
        // Returns 0 even when none matched.
        if (null != titleNodes && null != xmldoc)
        {
            for (i = 0; i != (titleNodes.Count); i++)
            {
                xn = titleNodes[i];
                if (node == xn.Name)
                {
                    ((XmlElement)xn).SetAttribute(Attribute, value);
                }
            }
            return 0;
        }
        return -1;
    }
    public string ReadXmlAttribute(string node, string Attribute)
    {

        int i;
        XmlNode xn;
        string str = "0";
        // Returns the attribute of the first child with that name, or "0" when no child has that
        // name. Returns "" when nothing is selected, which is also what XmlElement.GetAttribute
        // gives for an absent attribute.
        if (null != titleNodes && null != xmldoc)
        {
            for (i = 0; i != (titleNodes.Count); i++)
            {
                xn = titleNodes[i];
                if (node == xn.Name)
                {
                    str = ((XmlElement)xn).GetAttribute(Attribute);
                    break;
                }

            }
            return str;
        }
        return "";
    }
    public string GetDR2XMLPath()
    {
        // SpecialFolder.Personal is the user's Documents folder. The forward slashes in the
        // appended part are accepted by Windows file APIs.
        string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
        path += @"/My Games/DiRT Rally 2.0/hardwaresettings/hardware_settings_config.xml";
        return path;
    }
    public XmlAttribute GetXmlAttribute(XmlElement Element, string elementName, string value)
    {
        //新建属性
        XmlAttribute attribute = null;
        // Creates the attribute named elementName on the loaded document and attaches it to
        // Element here. With no document, nothing is attached and null is returned.
        if (null != xmldoc)
        {
            attribute = xmldoc.CreateAttribute(elementName);
            attribute.Value = value;

            Element.Attributes.SetNamedItem(attribute);
        }
        return attribute;
    }

    public int GetDR2XMLDeviceDefinesNode()
    {
        if (null != xmldoc)
        {

            // Selects the top-level device_list element, whose children are device entries.
            // GetGRIDXMLDeviceDefinesNode makes the same selection.
            XmlNode node = xmldoc.SelectSingleNode("device_list");
            titleNodes = node.ChildNodes;

            return 0;
        }
        else
        {
            titleNodes = null;
            return -1;
        }
    }
    public int GetGRIDXMLDeviceDefinesNode()
    {
        if (null != xmldoc)
        {

            XmlNode node = xmldoc.SelectSingleNode("device_list");
            titleNodes = node.ChildNodes;

            return 0;
        }
        else
        {
            titleNodes = null;
            return -1;
        }
    }
    public int InsertDR2XmlDeviceDefinesNode(string type)
    {
        if (null == xmldoc)
        {
            return -1;
        }

        // type must be exactly "05220483" or "BEAD1234" and becomes the first group of the device
        // id. Any other value adds nothing yet still returns 0. Nothing is saved here, so the
        // caller must call saveXml.
        if (type == "05220483")
        {


            XmlNode node = xmldoc.SelectSingleNode("device_list"); //获取节点

            XmlElement element;

            element = xmldoc.CreateElement("device");
            element.Attributes.Append(GetXmlAttribute(element, "id", "{05220483-0000-0000-0000-504944564944}"));
            element.Attributes.Append(GetXmlAttribute(element, "name", "altavia ddw"));
            element.Attributes.Append(GetXmlAttribute(element, "priority", "100"));
            element.Attributes.Append(GetXmlAttribute(element, "type", "wheel"));
            element.Attributes.Append(GetXmlAttribute(element, "official", "false"));
            node.AppendChild(element);
        }
        else if (type == "BEAD1234")
        {
            XmlNode node = xmldoc.SelectSingleNode("device_list"); //获取节点

            XmlElement element;

            element = xmldoc.CreateElement("device");
            element.Attributes.Append(GetXmlAttribute(element, "id", "{BEAD1234-0000-0000-0000-504944564944}"));
            element.Attributes.Append(GetXmlAttribute(element, "name", "altavia ddw"));
            element.Attributes.Append(GetXmlAttribute(element, "priority", "100"));
            element.Attributes.Append(GetXmlAttribute(element, "type", "wheel"));
            element.Attributes.Append(GetXmlAttribute(element, "official", "false"));
            node.AppendChild(element);
        }

        return 0;
    }
    public int InsertGRIDXmlDeviceDefinesNode(string type)
    {

        if (null == xmldoc)
        {
            return -1;
        }

        // Same as InsertDR2XmlDeviceDefinesNode except for the name attribute written; also
        // unsaved.
        if (type == "05220483")
        {


            XmlNode node = xmldoc.SelectSingleNode("device_list"); //获取节点

            XmlElement element;

            element = xmldoc.CreateElement("device");
            element.Attributes.Append(GetXmlAttribute(element, "id", "{05220483-0000-0000-0000-504944564944}"));
            element.Attributes.Append(GetXmlAttribute(element, "name", "altavia_dd"));
            element.Attributes.Append(GetXmlAttribute(element, "priority", "100"));
            element.Attributes.Append(GetXmlAttribute(element, "type", "wheel"));
            element.Attributes.Append(GetXmlAttribute(element, "official", "false"));
            node.AppendChild(element);
        }
        else if (type == "BEAD1234")
        {
            XmlNode node = xmldoc.SelectSingleNode("device_list"); //获取节点

            XmlElement element;

            element = xmldoc.CreateElement("device");
            element.Attributes.Append(GetXmlAttribute(element, "id", "{BEAD1234-0000-0000-0000-504944564944}"));
            element.Attributes.Append(GetXmlAttribute(element, "name", "altavia_dd"));
            element.Attributes.Append(GetXmlAttribute(element, "priority", "100"));
            element.Attributes.Append(GetXmlAttribute(element, "type", "wheel"));
            element.Attributes.Append(GetXmlAttribute(element, "official", "false"));
            node.AppendChild(element);
        }

        return 0;

    }
    public int GetF1XMLNode()
    {
        if (null != xmldoc)
        {

            // Selects the children of hardware_settings_config/motion rather than motion_platform.
            XmlNode node = xmldoc.SelectSingleNode("hardware_settings_config/motion");
            titleNodes = node.ChildNodes;

            return 0;
        }
        else
        {
            titleNodes = null;
            return -1;
        }
    }
    public bool FindXmlAttribute(string node, string Attribute, string value)
    {
        int i;
        XmlNode xn;
        bool str = false;
        // Returns true when any child with that element name has the attribute equal to value.
        // Also returns true when nothing is loaded or selected, so a caller that inserts only on
        // false does nothing in that case.
        if (null != titleNodes && null != xmldoc)
        {
            int count = titleNodes.Count;
            for (i = 0; i != (titleNodes.Count); i++)
            {
                xn = titleNodes[i];
                string name = xn.Name;
                if (node == xn.Name)
                {
                    XmlElement titellE = (XmlElement)xn;
                    if (value == titellE.GetAttribute(Attribute))
                    {
                        str = true;
                    }

                }

            }
            return str;
        }
        return true;
    }
}
