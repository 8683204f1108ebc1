/*
 * Reads one magic record from a SecurityElement. Integer columns are parsed with Convert.ToInt32,
 * fractional columns as double in the invariant culture narrowed to float, and text columns are
 * kept raw. Every value is boxed into a private object field and mirrored into the base indexer
 * under its attribute name. The typed getters only unbox those fields, so they are valid only
 * after Parse.
 */
using System.Security;

/// <summary>
/// The attribute names written to the indexer match the getter names exactly, so a lookup by the
/// column name returns the same boxed value the getter casts.
/// </summary>
public class MagicConfigItem : ConfigDataItemBase
{
	/// <summary>
	/// The fields are object rather than typed, so one boxed value can serve both the field and the
	/// indexer. The getter cast has to name exactly the boxed type.
	/// </summary>
	private object _desc;
	private object _cast_area_type;
	private object _cast_area_param;
	private object _goal;
	private object _ai_goal;
	private object _stage;
	private object _goal_num;
	private object _hurt_type;
	private object _calculate_type;
	private object _hurt_skill;
	private object _hurt_num;
	private object _hurt_base;
	private object _hurt_add;
	private object _status_id;
	private object _data_1;
	private object _data_2;
	private object _data_3;
	private object _data_4;
	private object _data_5;
	private object _data_6;
	private object _status_pro;
	private object _overlaybool;
	/// <summary>
	/// Reads the base class _key that Parse assigns first.
	/// </summary>
	public string key { get { return _key; } }
	public string desc{ get {return (string)_desc; } }
	public int cast_area_type{ get {return (int)_cast_area_type; } }
	public string cast_area_param{ get {return (string)_cast_area_param; } }
	public int goal{ get {return (int)_goal; } }
	public int ai_goal{ get {return (int)_ai_goal; } }
	public int stage{ get {return (int)_stage; } }
	public int goal_num{ get {return (int)_goal_num; } }
	public int hurt_type{ get {return (int)_hurt_type; } }
	public int calculate_type{ get {return (int)_calculate_type; } }
	public float hurt_skill{ get {return (float)_hurt_skill; } }
	public int hurt_num{ get {return (int)_hurt_num; } }
	public float hurt_base{ get {return (float)_hurt_base; } }
	public float hurt_add{ get {return (float)_hurt_add; } }
	public int status_id{ get {return (int)_status_id; } }
	public string data_1{ get {return (string)_data_1; } }
	public string data_2{ get {return (string)_data_2; } }
	public string data_3{ get {return (string)_data_3; } }
	public string data_4{ get {return (string)_data_4; } }
	public string data_5{ get {return (string)_data_5; } }
	public string data_6{ get {return (string)_data_6; } }
	public int status_pro{ get {return (int)_status_pro; } }
	public int overlaybool{ get {return (int)_overlaybool; } }

	/// <summary>
	/// Attributes are read in a fixed order. A FormatException on one column leaves every earlier
	/// column set.
	/// </summary>
	public override void Parse(SecurityElement element)
	{
		_key = element.Attribute("key");
		this["key"] = _key;
		_desc = element.Attribute("desc");
		this["desc"] = _desc;
		// An absent cast_area_type attribute gives 0, because Convert.ToInt32 maps a null string
		// to 0.
		_cast_area_type = System.Convert.ToInt32(element.Attribute("cast_area_type"));
		this["cast_area_type"] = _cast_area_type;
		// cast_area_param is kept as raw text. Any structure inside it has to be parsed by whoever
		// reads it.
		_cast_area_param = element.Attribute("cast_area_param");
		this["cast_area_param"] = _cast_area_param;
		_goal = System.Convert.ToInt32(element.Attribute("goal"));
		this["goal"] = _goal;
		_ai_goal = System.Convert.ToInt32(element.Attribute("ai_goal"));
		this["ai_goal"] = _ai_goal;
		_stage = System.Convert.ToInt32(element.Attribute("stage"));
		this["stage"] = _stage;
		_goal_num = System.Convert.ToInt32(element.Attribute("goal_num"));
		this["goal_num"] = _goal_num;
		_hurt_type = System.Convert.ToInt32(element.Attribute("hurt_type"));
		this["hurt_type"] = _hurt_type;
		_calculate_type = System.Convert.ToInt32(element.Attribute("calculate_type"));
		this["calculate_type"] = _calculate_type;
		// hurt_skill, hurt_base and hurt_add use the invariant culture, so "0.25" reads as 0.25f
		// on any device. The double result is narrowed so the float getters can unbox it.
		_hurt_skill = (float)System.Convert.ToDouble(element.Attribute("hurt_skill"), System.Globalization.CultureInfo.InvariantCulture);
		this["hurt_skill"] = _hurt_skill;
		_hurt_num = System.Convert.ToInt32(element.Attribute("hurt_num"));
		this["hurt_num"] = _hurt_num;
		_hurt_base = (float)System.Convert.ToDouble(element.Attribute("hurt_base"), System.Globalization.CultureInfo.InvariantCulture);
		this["hurt_base"] = _hurt_base;
		_hurt_add = (float)System.Convert.ToDouble(element.Attribute("hurt_add"), System.Globalization.CultureInfo.InvariantCulture);
		this["hurt_add"] = _hurt_add;
		_status_id = System.Convert.ToInt32(element.Attribute("status_id"));
		this["status_id"] = _status_id;
		// data_1 to data_6 are stored as raw strings with no conversion, and an absent attribute
		// stays null.
		_data_1 = element.Attribute("data_1");
		this["data_1"] = _data_1;
		_data_2 = element.Attribute("data_2");
		this["data_2"] = _data_2;
		_data_3 = element.Attribute("data_3");
		this["data_3"] = _data_3;
		_data_4 = element.Attribute("data_4");
		this["data_4"] = _data_4;
		_data_5 = element.Attribute("data_5");
		this["data_5"] = _data_5;
		_data_6 = element.Attribute("data_6");
		this["data_6"] = _data_6;
		_status_pro = System.Convert.ToInt32(element.Attribute("status_pro"));
		this["status_pro"] = _status_pro;
		// An attribute holding "1" becomes the boxed int 1. Reading it through a (bool) cast would
		// throw.
		_overlaybool = System.Convert.ToInt32(element.Attribute("overlaybool"));
		this["overlaybool"] = _overlaybool;
	}
}
