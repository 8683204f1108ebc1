using System.Collections.Generic;
using System.Security;

/// <summary>
/// One row of a data table. Parse writes every column to the indexer as well as to its field.
/// </summary>
public abstract class ConfigDataItemBase
{
	protected string _key;
	private Dictionary<string, object> _values = new Dictionary<string, object>();

	public object this[string name]
	{
		get
		{
			object value;
			_values.TryGetValue(name, out value);
			return value;
		}
		set { _values[name] = value; }
	}

	public abstract void Parse(SecurityElement element);
}
