/*
 * Dictionary built from plist XML text. Load takes the first dict element and walks its children
 * as key and value pairs. A nested dict becomes a PList, an array becomes a List of objects, and
 * any other element becomes its unescaped inner text.
 */
using System.Collections.Generic;
using System.Xml;

public class PList : Dictionary<string, object>
{
	#region 构造方法
	public PList() { }
	public PList(string file) { Load(file); }
	#endregion

	#region 加载
	public void Load(string file)
	{
		this.Clear();
		XmlParser parser = new XmlParser();
		if (parser != null && parser.Parse(file))
		{
			XmlNode rootDict = parser.root.GetElementsByTagName("dict").Item(0);

			Parse(this, rootDict.ChildNodes);
		}
	}

	private void Parse(PList dict, XmlNodeList elements)
	{
		// Children are read two at a time, key then value, and a later duplicate key overwrites
		// the earlier one.
		for (int i = 0; i < elements.Count; i += 2)
		{
			XmlNode node = elements.Item(i);
			XmlNode val = elements.Item(i + 1);
			dict[node.InnerXml] = ParseValue(val);
		}
	}

	private List<System.Object> ParseArray(XmlNodeList elements)
	{
		List<System.Object> data = new List<System.Object>();
		foreach (XmlNode element in elements)
		{
			data.Add(ParseValue(element));
		}
		return data;
	}
	private System.Object ParseValue(XmlNode val)
	{
		string name = val.Name;
		switch (name)
		{
			case "dict":
				PList dict = new PList();
				Parse(dict, val.ChildNodes);
				return dict;
			case "array":
				return ParseArray(val.ChildNodes);
			default:
				return praseXMLValue(val.InnerXml);
		}
	}
	#endregion
	public static string praseXMLValue(string value)
	{
		// &amp; is decoded last, so an escaped "&amp;lt;" stays "&lt;".
		value = value.Replace("&#39;", "\'");
		value = value.Replace("&quot;", "\"");
		value = value.Replace("&apos;", "\'");
		value = value.Replace("&lt;", "<");
		value = value.Replace("&gt;", ">");
		value = value.Replace("&amp;", "&");
		value = value.Replace("<R>", "<r>");
		value = value.Replace("<r>", "\n");
		// Each pair of spaces becomes one in a single pass, so four spaces leave two.
		value = value.Replace("  ", " ");

		return value;
	}
}
