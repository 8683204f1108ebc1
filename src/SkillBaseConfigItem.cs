using System.Security;

/// <summary>
/// Only view and action are float. Every other numeric column is int, so each getter's cast mirrors
/// the conversion Parse uses for that column.
/// </summary>
public class SkillBaseConfigItem : ConfigDataItemBase
{
	/// <summary>
	/// Null until Parse runs. A getter returning int or float throws NullReferenceException when
	/// unboxing a null field.
	/// </summary>
	private object _name;
	private object _desc;
	private object _view;
	private object _goal;
	private object _ai_goal;
	private object _goal_need;
	private object _scope;
	private object _cast_area_type;
	private object _cast_area_param;
	private object _area_action_type;
	private object _area_action_time;
	private object _cooling;
	private object _trigger_type;
	private object _stop;
	private object _hp_need;
	private object _delay;
	private object _action;
	private object _effect_1;
	private object _effect_2;
	private object _effect_3;
	private object _effect_4;
	private object _effect_5;
	private object _effect_6;
	private object _move;
	private object _add_skill;
	private object _skill_pro;
	private object _moment;
	private object _conjure_time;
	/// <summary>
	/// Returns the base _key, which Parse sets before any other column.
	/// </summary>
	public string key { get { return _key; } }
	public string name{ get {return (string)_name; } }
	public string desc{ get {return (string)_desc; } }
	public float view{ get {return (float)_view; } }
	public int goal{ get {return (int)_goal; } }
	public int ai_goal{ get {return (int)_ai_goal; } }
	public int goal_need{ get {return (int)_goal_need; } }
	/// <summary>
	/// scope, cast_area_param, moment and conjure_time are stored as text, not numbers.
	/// </summary>
	public string scope{ get {return (string)_scope; } }
	public int cast_area_type{ get {return (int)_cast_area_type; } }
	public string cast_area_param{ get {return (string)_cast_area_param; } }
	public int area_action_type{ get {return (int)_area_action_type; } }
	public int area_action_time{ get {return (int)_area_action_time; } }
	public int cooling{ get {return (int)_cooling; } }
	public int trigger_type{ get {return (int)_trigger_type; } }
	public int stop{ get {return (int)_stop; } }
	public int hp_need{ get {return (int)_hp_need; } }
	public int delay{ get {return (int)_delay; } }
	public float action{ get {return (float)_action; } }
	public int effect_1{ get {return (int)_effect_1; } }
	public int effect_2{ get {return (int)_effect_2; } }
	public int effect_3{ get {return (int)_effect_3; } }
	public int effect_4{ get {return (int)_effect_4; } }
	public int effect_5{ get {return (int)_effect_5; } }
	public int effect_6{ get {return (int)_effect_6; } }
	public int move{ get {return (int)_move; } }
	public int add_skill{ get {return (int)_add_skill; } }
	public int skill_pro{ get {return (int)_skill_pro; } }
	public string moment{ get {return (string)_moment; } }
	public string conjure_time{ get {return (string)_conjure_time; } }

	/// <summary>
	/// The field and indexer writes come in pairs, and a throwing conversion stops the sequence at
	/// that column. Each new column needs both writes.
	/// </summary>
	public override void Parse(SecurityElement element)
	{
		// The key is taken verbatim, and an absent key attribute leaves it null.
		_key = element.Attribute("key");
		this["key"] = _key;
		_name = element.Attribute("name");
		this["name"] = _name;
		_desc = element.Attribute("desc");
		this["desc"] = _desc;
		// Parsed as double and narrowed to float so the view getter can unbox it. The number format
		// is the invariant culture's, whatever the device's.
		_view = (float)System.Convert.ToDouble(element.Attribute("view"), System.Globalization.CultureInfo.InvariantCulture);
		this["view"] = _view;
		// A missing goal attribute yields 0 rather than an error, since Convert.ToInt32 maps null
		// to 0. Non-numeric text throws FormatException.
		_goal = System.Convert.ToInt32(element.Attribute("goal"));
		this["goal"] = _goal;
		_ai_goal = System.Convert.ToInt32(element.Attribute("ai_goal"));
		this["ai_goal"] = _ai_goal;
		_goal_need = System.Convert.ToInt32(element.Attribute("goal_need"));
		this["goal_need"] = _goal_need;
		_scope = element.Attribute("scope");
		this["scope"] = _scope;
		_cast_area_type = System.Convert.ToInt32(element.Attribute("cast_area_type"));
		this["cast_area_type"] = _cast_area_type;
		_cast_area_param = element.Attribute("cast_area_param");
		this["cast_area_param"] = _cast_area_param;
		_area_action_type = System.Convert.ToInt32(element.Attribute("area_action_type"));
		this["area_action_type"] = _area_action_type;
		_area_action_time = System.Convert.ToInt32(element.Attribute("area_action_time"));
		this["area_action_time"] = _area_action_time;
		_cooling = System.Convert.ToInt32(element.Attribute("cooling"));
		this["cooling"] = _cooling;
		_trigger_type = System.Convert.ToInt32(element.Attribute("trigger_type"));
		this["trigger_type"] = _trigger_type;
		_stop = System.Convert.ToInt32(element.Attribute("stop"));
		this["stop"] = _stop;
		_hp_need = System.Convert.ToInt32(element.Attribute("hp_need"));
		this["hp_need"] = _hp_need;
		_delay = System.Convert.ToInt32(element.Attribute("delay"));
		this["delay"] = _delay;
		// Like view, "0.5" becomes 0.5f, and "1,5" becomes 15 because the comma reads as a group
		// separator in the invariant culture.
		_action = (float)System.Convert.ToDouble(element.Attribute("action"), System.Globalization.CultureInfo.InvariantCulture);
		this["action"] = _action;
		_effect_1 = System.Convert.ToInt32(element.Attribute("effect_1"));
		this["effect_1"] = _effect_1;
		_effect_2 = System.Convert.ToInt32(element.Attribute("effect_2"));
		this["effect_2"] = _effect_2;
		_effect_3 = System.Convert.ToInt32(element.Attribute("effect_3"));
		this["effect_3"] = _effect_3;
		_effect_4 = System.Convert.ToInt32(element.Attribute("effect_4"));
		this["effect_4"] = _effect_4;
		_effect_5 = System.Convert.ToInt32(element.Attribute("effect_5"));
		this["effect_5"] = _effect_5;
		_effect_6 = System.Convert.ToInt32(element.Attribute("effect_6"));
		this["effect_6"] = _effect_6;
		_move = System.Convert.ToInt32(element.Attribute("move"));
		this["move"] = _move;
		_add_skill = System.Convert.ToInt32(element.Attribute("add_skill"));
		this["add_skill"] = _add_skill;
		_skill_pro = System.Convert.ToInt32(element.Attribute("skill_pro"));
		this["skill_pro"] = _skill_pro;
		// moment and conjure_time are kept as unparsed strings, so an absent attribute remains
		// null.
		_moment = element.Attribute("moment");
		this["moment"] = _moment;
		_conjure_time = element.Attribute("conjure_time");
		this["conjure_time"] = _conjure_time;
	}
}
