using System.Xml;

public class XmlParser
{
    public XmlElement root;

    /// <summary>
    /// Parses xml text; root is its document element. Returns false if the text is not well-formed.
    /// </summary>
    public bool Parse(string xml)
    {
        XmlDocument doc = new XmlDocument();
        try
        {
            doc.LoadXml(xml);
        }
        catch (XmlException)
        {
            return false;
        }
        root = doc.DocumentElement;
        return true;
    }
}
