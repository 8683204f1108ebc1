using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Xml;
using UnityEngine;

/// <summary>
/// A data table read from its file under StreamingAssets.
/// </summary>
public abstract class ConfigDataBase
{
	protected string _fileName;

	public abstract void Load();
}

/// <summary>
/// Each row element goes to a new item's Parse; items are kept by key.
/// </summary>
public class ConfigDataBase<T> : ConfigDataBase where T : ConfigDataItemBase, new()
{
	private Dictionary<string, T> _items = new Dictionary<string, T>();

	public override void Load()
	{
		_items.Clear();
		XmlDocument doc = new XmlDocument();
		doc.Load(Path.Combine(Application.streamingAssetsPath, _fileName));
		foreach (XmlNode node in doc.DocumentElement.ChildNodes)
		{
			XmlElement row = node as XmlElement;
			if (row == null)
				continue;
			// SecurityElement.FromString gives null on .NET, so each row is built here; escaped
			// values come back from Attribute as written.
			SecurityElement element = new SecurityElement(row.Name);
			foreach (XmlAttribute attr in row.Attributes)
			{
				element.AddAttribute(attr.Name, SecurityElement.Escape(attr.Value));
			}
			T item = new T();
			item.Parse(element);
			_items[(string)item["key"]] = item;
		}
	}

	public T GetItem(string key)
	{
		T item;
		_items.TryGetValue(key, out item);
		return item;
	}

	public int Count { get { return _items.Count; } }
}
