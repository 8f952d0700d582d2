// Working replacement for the XMLParser plug-in (XMLParser, XMLNode, XMLNodeList), handing on to
// System.Xml. Paths alternate names and indexes, "@" marks an attribute: "ROOT>0>table>6>@initCoin".
using System.Collections.Generic;
using System.Xml;

public class XMLParser
{
    public XMLNode Parse(string content)
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(content);
        return new XMLNode(doc);
    }
}

public class XMLNode
{
    readonly XmlNode node;
    public XMLNode(XmlNode node) { this.node = node; }

    /// <summary>Follows the path; the result is an XmlNode, a list of them, or an attribute's text.</summary>
    object Walk(string path)
    {
        object cur = node;
        foreach (string part in path.Split('>'))
        {
            if (cur is XmlNode && part.StartsWith("@"))
            {
                XmlAttribute a = ((XmlNode)cur).Attributes?[part.Substring(1)];
                if (a == null) return null;
                cur = a.Value;
            }
            else if (cur is XmlNode)
            {
                List<XmlNode> list = new List<XmlNode>();
                foreach (XmlNode c in ((XmlNode)cur).ChildNodes) if (c.NodeType == XmlNodeType.Element && c.Name == part) list.Add(c);
                cur = list;
            }
            else if (cur is List<XmlNode> && int.TryParse(part, out int i))
            {
                List<XmlNode> list = (List<XmlNode>)cur;
                if (i < 0 || i >= list.Count) return null;
                cur = list[i];
            }
            else return null;
        }
        return cur;
    }

    public XMLNodeList GetNodeList(string path)
    {
        List<XmlNode> list = Walk(path) as List<XmlNode>;
        return list == null ? null : new XMLNodeList(list);
    }

    public string GetValue(string path) { return Walk(path) as string; }
}

public class XMLNodeList
{
    readonly List<XmlNode> nodes;
    public XMLNodeList(List<XmlNode> nodes) { this.nodes = nodes; }
    public int Count { get { return nodes.Count; } }
}
