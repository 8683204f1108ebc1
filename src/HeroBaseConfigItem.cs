using System.Security;

/// <summary>
/// Values are held as object, so each getter's cast has to match the type Parse boxed. A boxed
/// float read with a (double) cast would throw InvalidCastException.
/// </summary>
public class HeroBaseConfigItem : ConfigDataItemBase
{
	/// <summary>
	/// Each field stays null until Parse runs. Until then, getters that return an int or float
	/// throw when they unbox null, while string getters return null.
	/// </summary>
	private object _name;
	private object _isopen;
	private object _multiplex_heroid;
	private object _mode1;
	private object _mode2;
	private object _desc;
	private object _scale;
	private object _scale2;
	private object _state;
	private object _prop_type;
	private object _ta_type;
	private object _hero_prop;
	private object _sex;
	private object _move_speed;
	private object _attack_speed;
	private object _avatar;
	private object _original_painting;
	private object _skill_0;
	private object _skill_1;
	private object _skill_2;
	private object _skill2_grade;
	private object _skill_3;
	private object _skill3_grade;
	private object _skill_4;
	private object _skill4_grade;
	private object _speak_1;
	private object _speak_2;
	private object _speak_3;
	private object _BattleScore_Weight;
	/// <summary>
	/// The key comes from the base class field _key, which Parse fills first.
	/// </summary>
	public string key { get { return _key; } }
	public string name{ get {return (string)_name; } }
	public int isopen{ get {return (int)_isopen; } }
	public int multiplex_heroid{ get {return (int)_multiplex_heroid; } }
	public int mode1{ get {return (int)_mode1; } }
	public int mode2{ get {return (int)_mode2; } }
	public string desc{ get {return (string)_desc; } }
	public float scale{ get {return (float)_scale; } }
	public float scale2{ get {return (float)_scale2; } }
	public int state{ get {return (int)_state; } }
	public int prop_type{ get {return (int)_prop_type; } }
	public int ta_type{ get {return (int)_ta_type; } }
	public int hero_prop{ get {return (int)_hero_prop; } }
	public int sex{ get {return (int)_sex; } }
	public float move_speed{ get {return (float)_move_speed; } }
	public float attack_speed{ get {return (float)_attack_speed; } }
	public string avatar{ get {return (string)_avatar; } }
	public string original_painting{ get {return (string)_original_painting; } }
	public int skill_0{ get {return (int)_skill_0; } }
	public int skill_1{ get {return (int)_skill_1; } }
	public int skill_2{ get {return (int)_skill_2; } }
	public int skill2_grade{ get {return (int)_skill2_grade; } }
	public int skill_3{ get {return (int)_skill_3; } }
	public int skill3_grade{ get {return (int)_skill3_grade; } }
	public int skill_4{ get {return (int)_skill_4; } }
	public int skill4_grade{ get {return (int)_skill4_grade; } }
	public string speak_1{ get {return (string)_speak_1; } }
	public string speak_2{ get {return (string)_speak_2; } }
	public string speak_3{ get {return (string)_speak_3; } }
	public float BattleScore_Weight{ get {return (float)_BattleScore_Weight; } }

	/// <summary>
	/// Each statement sets a field and then the indexer entry of the same name. A conversion that
	/// throws stops Parse partway, leaving the earlier attributes set and the later ones unset.
	/// </summary>
	public override void Parse(SecurityElement element)
	{
		_key = element.Attribute("key");
		this["key"] = _key;
		_name = element.Attribute("name");
		this["name"] = _name;
		// SecurityElement.Attribute returns null for an attribute that is absent, and
		// Convert.ToInt32 turns null into 0. Text such as "abc" throws FormatException.
		_isopen = System.Convert.ToInt32(element.Attribute("isopen"));
		this["isopen"] = _isopen;
		_multiplex_heroid = System.Convert.ToInt32(element.Attribute("multiplex_heroid"));
		this["multiplex_heroid"] = _multiplex_heroid;
		_mode1 = System.Convert.ToInt32(element.Attribute("mode1"));
		this["mode1"] = _mode1;
		_mode2 = System.Convert.ToInt32(element.Attribute("mode2"));
		this["mode2"] = _mode2;
		_desc = element.Attribute("desc");
		this["desc"] = _desc;
		// With the invariant culture, "1.5" becomes 1.5f. A comma counts as a thousands separator,
		// so "1,5" parses as 15.
		_scale = (float)System.Convert.ToDouble(element.Attribute("scale"), System.Globalization.CultureInfo.InvariantCulture);
		this["scale"] = _scale;
		_scale2 = (float)System.Convert.ToDouble(element.Attribute("scale2"), System.Globalization.CultureInfo.InvariantCulture);
		this["scale2"] = _scale2;
		_state = System.Convert.ToInt32(element.Attribute("state"));
		this["state"] = _state;
		_prop_type = System.Convert.ToInt32(element.Attribute("prop_type"));
		this["prop_type"] = _prop_type;
		_ta_type = System.Convert.ToInt32(element.Attribute("ta_type"));
		this["ta_type"] = _ta_type;
		_hero_prop = System.Convert.ToInt32(element.Attribute("hero_prop"));
		this["hero_prop"] = _hero_prop;
		_sex = System.Convert.ToInt32(element.Attribute("sex"));
		this["sex"] = _sex;
		_move_speed = (float)System.Convert.ToDouble(element.Attribute("move_speed"), System.Globalization.CultureInfo.InvariantCulture);
		this["move_speed"] = _move_speed;
		_attack_speed = (float)System.Convert.ToDouble(element.Attribute("attack_speed"), System.Globalization.CultureInfo.InvariantCulture);
		this["attack_speed"] = _attack_speed;
		// String attributes are stored unconverted, so an absent one is left null rather than
		// empty.
		_avatar = element.Attribute("avatar");
		this["avatar"] = _avatar;
		_original_painting = element.Attribute("original_painting");
		this["original_painting"] = _original_painting;
		_skill_0 = System.Convert.ToInt32(element.Attribute("skill_0"));
		this["skill_0"] = _skill_0;
		_skill_1 = System.Convert.ToInt32(element.Attribute("skill_1"));
		this["skill_1"] = _skill_1;
		_skill_2 = System.Convert.ToInt32(element.Attribute("skill_2"));
		this["skill_2"] = _skill_2;
		_skill2_grade = System.Convert.ToInt32(element.Attribute("skill2_grade"));
		this["skill2_grade"] = _skill2_grade;
		_skill_3 = System.Convert.ToInt32(element.Attribute("skill_3"));
		this["skill_3"] = _skill_3;
		_skill3_grade = System.Convert.ToInt32(element.Attribute("skill3_grade"));
		this["skill3_grade"] = _skill3_grade;
		_skill_4 = System.Convert.ToInt32(element.Attribute("skill_4"));
		this["skill_4"] = _skill_4;
		_skill4_grade = System.Convert.ToInt32(element.Attribute("skill4_grade"));
		this["skill4_grade"] = _skill4_grade;
		_speak_1 = element.Attribute("speak_1");
		this["speak_1"] = _speak_1;
		_speak_2 = element.Attribute("speak_2");
		this["speak_2"] = _speak_2;
		_speak_3 = element.Attribute("speak_3");
		this["speak_3"] = _speak_3;
		// The last attribute read. A new column needs both a field assignment and an indexer write
		// here to be reachable both ways.
		_BattleScore_Weight = (float)System.Convert.ToDouble(element.Attribute("BattleScore_Weight"), System.Globalization.CultureInfo.InvariantCulture);
		this["BattleScore_Weight"] = _BattleScore_Weight;
	}
}
