using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.XPath;

namespace CancerCDAValidationTool
{
    /// <summary>
    /// Reads a CDA document and answers XPath queries in the HL7 v3 namespace. Values are counted
    /// from 1; "*INVALID*" stands for a value that is not there.
    /// </summary>
    public class CDAXPath
    {
        private const string HL7NameSpace = "urn:hl7-org:v3";
        private XmlDocument _document = new XmlDocument();
        private XmlNamespaceManager _nsManager;

        public void ReadXML(string xml)
        {
            _document = new XmlDocument();
            _document.LoadXml(xml);
            _nsManager = new XmlNamespaceManager(_document.NameTable);
            _nsManager.AddNamespace("urn", HL7NameSpace);
        }

        public void Read(string fileName)
        {
            ReadXML(System.IO.File.ReadAllText(fileName));
        }

        public string FormatXML(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            System.IO.StringWriter writer = new System.IO.StringWriter();
            using (XmlTextWriter xmlWriter = new XmlTextWriter(writer))
            {
                xmlWriter.Formatting = Formatting.Indented;
                doc.Save(xmlWriter);
            }
            return writer.ToString();
        }

        /// <summary>
        /// Puts "prefix:" on every element step, inside predicates too, and leaves attributes,
        /// functions, axes, literals, numbers and names that have a prefix already as they are.
        /// </summary>
        public string DecorateXPathWithNameSpace(string xpath, string prefix)
        {
            return Regex.Replace(xpath,
                @"'[^']*'|""[^""]*""|@[\w.\-]+|[\w.\-]+\s*\(|(?<=\s)(?:and|or|div|mod)(?=\s)|(?<![\w.\-:])([A-Za-z_][\w.\-]*)(?![\w.\-]|:)",
                m => m.Groups[1].Success ? prefix + ":" + m.Value : m.Value);
        }

        public int GetRepeats(string xpath)
        {
            XmlNodeList nodes = Select(xpath);
            return nodes == null ? 0 : nodes.Count;
        }

        public string GetValue(string xpath, int n)
        {
            XmlNodeList nodes = Select(xpath);
            if (nodes == null || n < 1 || n > nodes.Count)
                return "*INVALID*";
            XmlNode node = nodes[n - 1];
            return node.NodeType == XmlNodeType.Attribute ? node.Value : node.InnerText;
        }

        public bool IsAttribute(string xpath)
        {
            return xpath.Substring(xpath.LastIndexOf('/') + 1).StartsWith("@");
        }

        private XmlNodeList Select(string xpath)
        {
            if (_nsManager == null || string.IsNullOrEmpty(xpath))
                return null;
            try
            {
                return _document.SelectNodes(xpath, _nsManager);
            }
            catch (XPathException)
            {
                return null;
            }
        }
    }
}
