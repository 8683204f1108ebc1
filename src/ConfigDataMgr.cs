using System;
using System.Collections.Generic;

/// <summary>
/// Loads every data table and hands them out by type.
/// </summary>
public class ConfigDataMgr : Utils.Singleton<ConfigDataMgr>
{
	private static readonly int TableCount = Enum.GetValues(typeof(ConfigDataType)).Length;

	private Dictionary<ConfigDataType, ConfigDataBase> _configs = new Dictionary<ConfigDataType, ConfigDataBase>();

	public void initialize()
	{
		ClearAll();
		Load(ConfigDataType.HeroBase, new HeroBaseConfig());
		Load(ConfigDataType.Magic, new MagicConfig());
		Load(ConfigDataType.Element, new ElementConfig());
		Load(ConfigDataType.SkillBase, new SkillBaseConfig());
	}

	private void Load(ConfigDataType type, ConfigDataBase config)
	{
		config.Load();
		_configs[type] = config;
	}

	/// <summary>
	/// The share of tables loaded, 0 to 1.
	/// </summary>
	public float GetConfigLoadProcess()
	{
		return (float)_configs.Count / TableCount;
	}

	public bool IsAllConfigLoaded()
	{
		return _configs.Count == TableCount;
	}

	/// <summary>
	/// Null when that table is not loaded.
	/// </summary>
	public ConfigDataBase GetData(ConfigDataType type)
	{
		ConfigDataBase config;
		_configs.TryGetValue(type, out config);
		return config;
	}

	/// <summary>
	/// Reads every loaded table's file again.
	/// </summary>
	public void ReloadConfigData()
	{
		foreach (ConfigDataBase config in _configs.Values)
		{
			config.Load();
		}
	}

	public void ClearAll()
	{
		_configs.Clear();
	}
}
