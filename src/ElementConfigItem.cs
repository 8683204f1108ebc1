using System.Security;

/// <summary>
/// One element row; only its key is read.
/// </summary>
public class ElementConfigItem : ConfigDataItemBase
{
	public string key { get { return _key; } }

	public override void Parse(SecurityElement element)
	{
		_key = element.Attribute("key");
		this["key"] = _key;
	}
}
